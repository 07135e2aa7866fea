/*
 * Computes EXP and score for stage clears and failures from the per-stage table, applies any
 * active EXP-up item from ItemManager, and passes level questions to the level table. Both tables
 * are components on the same object, fetched in Awake, and the object persists across scene loads.
 */
using UnityEngine;

public class ExpManager : Singleton<ExpManager> {
	private LvUpEXPTable lvupExpTable;
	private StageEXPTable stageExpTable;

	[Label("EXP減少クリア回数")]
	[SerializeField] private int clearLimit = 10;
	[Label("最低EXP保証%"), Range(0.0f, 1.0f), SerializeField] private float minEXPPer = 0.3f;

	[Label("敗北時EXP%"),Range(0.0f,1.0f),SerializeField] private float loseEXPPer = 0.3f;

	// Use this for initialization
	protected override void Awake () {
		base.Awake();
		DontDestroyOnLoad(gameObject);
		lvupExpTable = GetComponent<LvUpEXPTable>();
		stageExpTable = GetComponent<StageEXPTable>();
	}

	public int stageClearedExp(int stageNum, int clearCount, float time, float brakePer, float lifePer, bool perfectCleared){
		StageEXPData data = stageExpTable.getStageEXP(stageNum);

		ItemStatusUPData item = ItemManager.Instance.getUsedItemData();
		float expRate = (item.usedEXPUP) ? item.Exp_rate : 1;

		// Each repeat clear takes a tenth off: with clearLimit 10 and clearCount 4 the rate is
		// 0.6, and from clearCount 7 on it stays at the 0.3 floor.
		float reductRate = Mathf.Clamp((clearLimit - clearCount)/ 10.0f, minEXPPer, 1);
		// An active EXP-up item cancels the reduction.
		if (item.usedEXPUP) reductRate = 1;

		float baseEXP = data.baseEXP * reductRate;
		// Time EXP scales with the time left: target 60 and time 45 give a quarter, and any time
		// at or over the target gives none.
		float timeEXP = data.timeEXP * Mathf.Clamp01((data.targetTime - time)/data.targetTime) * reductRate;
		float brakeEXP = data.brakeEXP * brakePer * reductRate;
		float lifeEXP = data.lifeEXP * lifePer * reductRate;
		float bonus = 0;

		// The bonus needs both ratios to be exactly 1 and is given only when perfectCleared is
		// false.
		if (!perfectCleared)
			if (brakePer == 1 && lifePer == 1) bonus = data.bonusEXP;

		return (int)((baseEXP + timeEXP + brakeEXP + lifeEXP + bonus) * expRate);
	}

	public StageEXPData getStageEXP(int stageNum){
		return stageExpTable.getStageEXP (stageNum);
	}

	public int stageClearedScore(int stageNum, float time, float brakePer, float lifePer){
		StageEXPData data = stageExpTable.getStageEXP(stageNum);

		// Each of the three parts is truncated and at most score, so the total is at most three
		// times score.
		int  timeScore = (int)(data.score * Mathf.Clamp01((data.targetTime - time)/data.targetTime));
		int  brakeScore = (int)(data.score * brakePer);
		int  lifeScore = (int)(data.score * lifePer);

		return timeScore + brakeScore + lifeScore;
	}

	public int stageFailedEXP(int stageNum){
		StageEXPData data = stageExpTable.getStageEXP(stageNum);

		ItemStatusUPData item = ItemManager.Instance.getUsedItemData();
		float expRate = (item.usedEXPUP) ? item.Exp_rate : 1;

		// A failure ignores time, brakes and life and gives a fixed share of base EXP.
		return (int)(data.baseEXP * loseEXPPer * expRate);
	}

	public int nextLvUpEXP(int totalEXP){
		return lvupExpTable.getNextLvUpEXP(totalEXP);
	}

	/// <summary>
	/// 現在のレベルでの経験値を取得する
	/// </summary>
	/// <returns>経験値.</returns>
	/// <param name="totalEXP">プレイヤー現在経験値.</param>
	public int getEXPinLv(int totalEXP){
		return lvupExpTable.getEXPinLv(totalEXP);
	}

	public int checkLv(int totalEXP){
		return lvupExpTable.getLV(totalEXP);
	}

	/// <summary>
	/// 任意のレベルに達するための経験値を求める
	/// </summary>
	/// <returns>必要経験値.</returns>
	/// <param name="lv">必要経験値を求めたいレベル</param>
	public int needTargetLvEXP(int lv){
		return lvupExpTable.needTargetLvEXP(lv);
	}
}
