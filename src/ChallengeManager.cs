/*
 * Tracks a progress count per challenge and which rewards have been taken, loading both lazily
 * from SaveManager and from the ChallengeDatas resource, and saving after each change. countUp
 * advances a count by one up to the challenge's clearCount and pushes a popup when it gets there;
 * award then grants the reward once. Public methods reach dataLoad before touching the data, so
 * they work even before Start.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// チャレンジの進行。カウントがclearCountに届くとクリア（ポップアップ表示）、報酬を受け取ると達成済み。
/// カウントと達成済みは変更のたびに保存する
/// </summary>
public class ChallengeManager : Singleton<ChallengeManager> {

	[SerializeField]
	private ExcelChallengeDataSO excelData;

	/// <summary>
	/// Counts are keyed by the enum challenge ID, while clears and the public lookups use the
	/// string id; each ChallengeData row links the two.
	/// </summary>
	private Dictionary<ChallengeIDEnum, int> counts;
	// 報酬を受け取ったチャレンジ（idごと）
	private Dictionary<string, bool> clears;

	/// <summary>
	/// clearCountで止める。届いたときにタイトルをポップアップに積む
	/// </summary>
	public void countUp(ChallengeIDEnum id){
		dataLoad();
		ChallengeData data = findData(id);
		if(data == null){
			return;
		}
		// Example with clearCount 3: a count of 2 becomes 3, is saved, and the popup fires. A
		// later call sees 3 and returns early, so the popup shows only once.
		int count = getCount(id);
		if(count >= data.clearCount){
			return;
		}
		count++;
		counts[id] = count;
		SaveManager.ChallengeCount.save(counts);

		if(count >= data.clearCount){
			Debug.Log("Challenge Cleared : " + data.id);
			// With no object carrying the ChallengePopupQueue tag the popup is skipped silently;
			// the count is already saved by then.
			GameObject popup = GameObject.FindGameObjectWithTag(TagName.ChallengePopupQueue);
			if(popup != null){
				popup.GetComponent<ChallengePopupQueue>().popUp(data);
			}
		}
	}

	public ChallengeData getChallengeData(string id){
		dataLoad();
		foreach(ChallengeData data in excelData.list){
			if(data.id == id){
				return data;
			}
		}
		return null;
	}

	public int getCount(ChallengeIDEnum id){
		dataLoad();
		int count;
		if(counts.TryGetValue(id, out count)){
			return count;
		}
		return 0;
	}

	public bool isCleared(string id){
		dataLoad();
		bool cleared;
		return clears.TryGetValue(id, out cleared) && cleared;
	}

	/// <summary>
	/// クリア済みで未受取のときだけ報酬を1回渡す
	/// </summary>
	public void award(string id){
		ChallengeData data = getChallengeData(id);
		// Unknown ids, rewards already taken and challenges still below clearCount are all
		// refused.
		if(data == null || isCleared(id) || getCount(data.challengeID) < data.clearCount){
			return;
		}
		// The taken flag is set and saved before the reward is granted.
		clears[id] = true;
		SaveManager.ChallengeCleared.save(clears);

		// A reward ID not listed here still marks the challenge as taken but gives nothing.
		switch(data.rewardID){
			case ChallengeRewardIDEnum.EXP:				Singleton<PlayerDataManager>.Instance.addEXPAnimation(data.rewardNum);	break;
			case ChallengeRewardIDEnum.PiyoCoin:		Singleton<CoinManager>.Instance.addCoin(data.rewardNum);	break;
			case ChallengeRewardIDEnum.GetEXPItem:		Singleton<ItemManager>.Instance.addItem(SpecialItemEnum.BattleEXPUp, data.rewardNum);	break;
			case ChallengeRewardIDEnum.GetRareItem:		Singleton<ItemManager>.Instance.addItem(SpecialItemEnum.GetRare, data.rewardNum);	break;
			case ChallengeRewardIDEnum.ATKUpItem:		Singleton<ItemManager>.Instance.addItem(SpecialItemEnum.AtkUp, data.rewardNum);	break;
			case ChallengeRewardIDEnum.HPUpItem:		Singleton<ItemManager>.Instance.addItem(SpecialItemEnum.HPUp, data.rewardNum);	break;
			case ChallengeRewardIDEnum.ATKSpeedUpItem:	Singleton<ItemManager>.Instance.addItem(SpecialItemEnum.AspdUp, data.rewardNum);	break;
		}
	}

	// 表示順（アセットの並び）
	public string[] getIDList(){
		dataLoad();
		string[] ids = new string[excelData.list.Count];
		for(int i = 0; i < ids.Length; i++){
			ids[i] = excelData.list[i].id;
		}
		return ids;
	}

	// 報酬を受け取った数
	public int getClearedCount(){
		int num = 0;
		foreach(string id in getIDList()){
			if(isCleared(id)){
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Does not call dataLoad itself; countUp loads the data before calling it.
	/// </summary>
	private ChallengeData findData(ChallengeIDEnum id){
		foreach(ChallengeData data in excelData.list){
			if(data.challengeID == id){
				return data;
			}
		}
		return null;
	}

	private void Start(){
		DontDestroyOnLoad(gameObject);
		dataLoad();
	}

	private void dataLoad(){
		if(excelData == null){
			excelData = Resources.Load("ChallengeDatas") as ExcelChallengeDataSO;
			if(excelData == null){
				Debug.LogError("ChallengeManager initialize Error : ExcelData ScriptableObject was not Found");
				return;
			}
		}
		// Each piece loads only while it is still null, so repeated calls cost only null checks;
		// debugReset replaces both dictionaries outright.
		if(counts == null){
			counts = SaveManager.ChallengeCount.load();
		}
		if(clears == null){
			// 読めなかったときはnullが返る
			clears = SaveManager.ChallengeCleared.load() ?? new Dictionary<string, bool>();
		}
	}

	public void debugReset(){
		dataLoad();
		counts = new Dictionary<ChallengeIDEnum, int>();
		clears = new Dictionary<string, bool>();
		SaveManager.ChallengeCount.save(counts);
		SaveManager.ChallengeCleared.save(clears);
	}

	// 全チャレンジをクリアカウントにする（報酬は未受取のまま）
	public void debugAllChallengeMax(){
		dataLoad();
		foreach(ChallengeData data in excelData.list){
			// Counts are set straight to clearCount, so no popups are shown.
			counts[data.challengeID] = data.clearCount;
		}
		SaveManager.ChallengeCount.save(counts);
	}
}
