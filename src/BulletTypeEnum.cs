/// <summary>
/// Three bullet kinds with fixed integer values 0, 1 and 2.
/// </summary>
public enum BulletTypeEnum
{
	Breakable = 0,
	HPDamage  = 1,
	UnBreak   = 2,
}
