/// <summary>
/// ステージ1つ分のクリア記録
/// </summary>
public class StageSaveData {
	/// <summary>
	/// A new record starts unplayable, with every count and best at zero.
	/// </summary>
	public bool playable = false;
	public int winCount = 0;
	public int loseCout = 0;
	public bool perfectCleared = false;
	public int higeScore = 0;
	// 勝利前は0（記録なし）
	public float fastestTime = 0f;
	public float bestBrakePer = 0f;
	public float bestHPPer = 0f;
}
