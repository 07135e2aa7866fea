/*
 * Answers level questions from a list of cumulative EXP thresholds, where entry i is the total
 * needed to reach level i + 2. The list comes from the inspector or, if none is set, is loaded
 * from Resources in Start.
 */
using UnityEngine;

public class LvUpEXPTable : MonoBehaviour {
	[SerializeField]
	private ExcelLvUpEXPTableSO excelData;

	[HideInInspector]
	public string excelFilePath = string.Empty;

	public int getLV(int totalEXP){
		for(int i = 0; i < excelData.list.Count; i++){

			if (excelData.list[i] <= totalEXP) {
				if(i == excelData.list.Count -1) return Constants.Setting.LV_MAX;
			}else{
				// With thresholds 100, 250, 450 and a total of 120, index 1 is the first above it,
				// giving level 2; reaching the last threshold gives LV_MAX.
				return i + 1;
			}
		}

		return 1;
	}

	/// <summary>
	/// プレイヤーの次レベルアップまでの必要経験値を求める
	/// </summary>
	/// <returns>必要経験値</returns>
	/// <param name="totalEXP">プレイヤー現在経験値</param>
	public int getNextLvUpEXP(int totalEXP){
		int lv = getLV (totalEXP);

		if(lv > excelData.list.Count)
			return 0;
		if (lv == 1) {
			return excelData.list[0];
		}

		// For level 2 with those thresholds this is 250 - 100 = 150.
		return excelData.list[lv-1] - excelData.list[lv-2];
	}

	/// <summary>
	/// 現在のレベルで許容される経験値を求める
	/// </summary>
	/// <returns>現在のレベルでの経験値.</returns>
	/// <param name="totalEXP">プレイヤー現在経験値</param>
	public int getEXPinLv(int totalEXP){
		int lv = getLV (totalEXP);

		if(lv > excelData.list.Count)
			return 0;
		if (lv == 1) {
			return totalEXP;
		}

		int lvStart = excelData.list[lv-2];
		return totalEXP - lvStart;
	}

	public int needTargetLvEXP(int lv){
		if (lv <= 1) return 0;

		// Targets past the table are capped at its last threshold.
		if(lv > excelData.list.Count+1)lv = excelData.list.Count+1;

		return excelData.list[lv-2];
	}

	void Start(){
		if (excelData == null) {
			excelData = Resources.Load("LvUpEXPDatas") as ExcelLvUpEXPTableSO;
			if(excelData == null){
				Debug.LogError("LvUpEXPTable initialize Error : ExcelData ScriptableObject was not Found");
				return;
			}
		}
	}
}
