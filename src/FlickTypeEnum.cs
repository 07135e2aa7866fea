/// <summary>
/// Flick directions stored as int; None is -1, and the four directions occupy 0 to 3.
/// </summary>
public enum FlickTypeEnum : int {
	None = -1,
	Left = 0,
	Right = 1,
	Up = 2,
	Down = 3
}
