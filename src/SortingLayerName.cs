//All pre define layer list will appear this name table

public class SortingLayerName
{
	/// <summary>
	/// Only Default has a real value; every other layer here is -1.
	/// </summary>
	public const int Default			= 0;
	public const int BackGround			= -1;
	public const int Nest				= -1;
	public const int Weapon				= -1;
	public const int Bullet				= -1;
	public const int ForeGround			= -1;
	public const int GUI				= -1;

	/// <summary>
	/// The order of these names matches the order of the consts above.
	/// </summary>
	public static readonly string[] layerS	= new string[] { "Default" , "BackGround" , "Nest" , "Weapon" , "Bullet" , "ForeGround" , "GUI" };
}
