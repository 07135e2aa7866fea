/// <summary>
/// 巣のステータスポイント。新規は新しいプレイヤーの巣（サイズ1で装備枠3、HPは0から、他は1から）
/// </summary>
[System.Serializable]
public class NestPointData {
	public int size = 1;
	public int HP = 0;
	public int weaponATK = 1;
	public int weaponHP = 1;
	public int speed = 1;
	public NestTypeEnum type = NestTypeEnum.Circle;
}
