//
// 保存用チャレンジ系情報
//

[System.Serializable]
public class ChallengeData {
	/// <summary>
	/// Only challengeID is an enum key; this string id is kept as well, as part of the saved
	/// record.
	/// </summary>
	public string id;								//idプロパティ
	public ChallengeIDEnum challengeID;				//挑戦ID
	public string title;							//挑戦タイトル
	public string description;						//挑戦説明文
	public int clearCount;							//挑戦クリアカウント
	public ChallengeRewardIDEnum rewardID;			//報酬ID
	/// <summary>
	/// Amount of the reward named by rewardID given once the challenge is cleared.
	/// </summary>
	public int rewardNum;							//報酬数
}
