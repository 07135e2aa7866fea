/*
 * Asset holding one row per stage of EXP rewards, target time and score, indexed by stage number
 * minus one.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class StageEXPData{
	public int	stageNum;
	public int	baseEXP;
	public int	timeEXP;
	public float targetTime;
	public int	brakeEXP;
	public int	lifeEXP;
	public int	bonusEXP;
	public int  score;
}

public class ExcelStageEXPTableSO : ScriptableObject {
	public List<StageEXPData> list = new List<StageEXPData>();
}
