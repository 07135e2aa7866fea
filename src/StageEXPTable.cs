/*
 * Looks up one stage's EXP row by its 1-based stage number, using the inspector asset or one
 * loaded from Resources in Start.
 */
using UnityEngine;

public class StageEXPTable : MonoBehaviour {
	[SerializeField]
	private ExcelStageEXPTableSO excelData;

	[HideInInspector]
	public string excelFilePath = string.Empty;
	
	public StageEXPData getStageEXP(int stageNum){
		// Stage numbers outside the list give null.
		if (stageNum < 1 || stageNum > excelData.list.Count) 
			return null;

		return excelData.list [stageNum-1];
	}
	
	void Start(){
		if (excelData == null) {
			excelData = Resources.Load("StageEXPDatas") as ExcelStageEXPTableSO;
			if(excelData == null){
				Debug.LogError("StageEXPTable initialize Error : ExcelData ScriptableObject was not Found");
				return;
			}
		}		

	}
}
