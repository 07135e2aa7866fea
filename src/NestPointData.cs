/// <summary>
/// 巣のステータスポイント。新規は新しいプレイヤーの巣（サイズ1で装備枠3、各ポイントは1から）
/// </summary>
[System.Serializable]
public class NestPointData {
	/// <summary>
	/// Every point starts at 1, the lowest value PlayerDataManager's change methods let it go down
	/// to.
	/// </summary>
	public int size = 1;
	public int HP = 1;
	public int weaponATK = 1;
	public int weaponHP = 1;
	public int speed = 1;
	public NestTypeEnum type = NestTypeEnum.Circle;
}
