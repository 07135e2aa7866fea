/// <summary>
/// 端の判定をする場合ターゲットを決めなければならないのでその時に使用する列挙
/// </summary>
public enum EreaTypeEnum
{
	/// <summary>
	/// No explicit values: Left is 0 and Bottom 3, so order matters.
	/// </summary>
	Left,
	Right,
	Top,
	Bottom,
}
