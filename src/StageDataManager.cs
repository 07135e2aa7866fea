/*
 * Stage settings are loaded once, and the saved records are loaded once from SaveManager; both
 * lists share the same stage numbering. stageClear scores a win with ExpManager and updates the
 * record's bests. It then opens the stages connected from the won stage, raises flags and
 * challenge counts, saves, and posts totals to the TRank and Lobi rankings. stageFailed only
 * counts the loss, saves, and returns the failure EXP.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ステージ設定（ResourceFileName.Asset_ResourcesのStageData）とクリア記録を管理。stageNumは1から
/// </summary>
public class StageDataManager : Singleton<StageDataManager> {

	private const string STAGE_DATA_PATH = "StageData/";

	private List<StageDataSO> stageDatas;
	private List<StageSaveData> clearDatas;

	public int maxStageNum(){
		loadStageDatas();
		return stageDatas.Count;
	}

	public StageDataSO getStageData(int stageNum){
		loadStageDatas();
		if(stageNum < 1 || stageNum > stageDatas.Count){
			Debug.LogError("getStageData Error : stageNum unvalid [" + stageNum + "]");
			return null;
		}
		return stageDatas[stageNum - 1];
	}

	public StageSaveData getStageClearData(int stageNum){
		dataLoad();
		// This checks against the record count, which is separate from the count of loaded stage
		// settings.
		if(stageNum < 1 || stageNum > clearDatas.Count){
			Debug.LogError("getStageClearData Error : stageNum unvalid [" + stageNum + "]");
			return null;
		}
		return clearDatas[stageNum - 1];
	}

	/// <summary>
	/// 勝利の記録。EXPはこの勝利前の勝利数で減り、初回記録はすべてハイスコア扱い
	/// </summary>
	public ClearReturnData stageClear(int stageNum, float time, float brakePer, float hpPer){
		// stageNum must be valid, because data is used below without a null check.
		StageSaveData data = getStageClearData(stageNum);
		ExpManager expManager = Singleton<ExpManager>.Instance;
		ClearReturnData ret = new ClearReturnData();

		// ExpManagerのボーナスと同じく両方ちょうど1でパーフェクト
		bool perfect = (brakePer == 1 && hpPer == 1);
		// firstWin and the EXP call both use winCount before the increment below.
		bool firstWin = (data.winCount == 0);

		ret.getEXP = expManager.stageClearedExp(stageNum, data.winCount, time, brakePer, hpPer, data.perfectCleared);
		ret.getScore = expManager.stageClearedScore(stageNum, time, brakePer, hpPer);
		ret.isFirstPerfect = perfect && !data.perfectCleared;
		// On a first win, every best counts as new. After that, a lower time is better, while a
		// higher score, break rate or HP rate is better.
		ret.isHighScore = firstWin || ret.getScore > data.higeScore;
		ret.isTimeHighScore = firstWin || time < data.fastestTime;
		ret.isBrakePerHighScore = firstWin || brakePer > data.bestBrakePer;
		ret.isLifePerHighScore = firstWin || hpPer > data.bestHPPer;

		// The record is updated only after all the comparisons, so each one is made against the
		// old bests.
		data.winCount++;
		if(perfect) data.perfectCleared = true;
		if(ret.isHighScore) data.higeScore = ret.getScore;
		if(ret.isTimeHighScore) data.fastestTime = time;
		if(ret.isBrakePerHighScore) data.bestBrakePer = brakePer;
		if(ret.isLifePerHighScore) data.bestHPPer = hpPer;

		// Stages are opened before dataSave, so they are saved together with this win.
		openNextStages(stageNum);
		// 最終ステージ初勝利で階級3クリア
		if(firstWin && stageNum == maxStageNum()){
			Singleton<GameFlagState>.Instance.setFlag(GameFlagEnum.FirstLevel3Cleared, true);
		}

		Singleton<ChallengeManager>.Instance.countUp(ChallengeIDEnum.BattleWin);
		if(ret.isFirstPerfect){
			Singleton<ChallengeManager>.Instance.countUp(ChallengeIDEnum.PerfectClearStar);
		}
		// Analytics receives the count after the increment, so a first win sends 1.
		Singleton<AnalyticsManager>.Instance.sendBattleWin(stageNum, data.winCount, Singleton<PlayerDataManager>.Instance.getLv());

		dataSave();
		postRankings();
		return ret;
	}

	// 記録をランキングへ送る：ハイスコアの合計、パーフェクトクリア数、勝ったステージの最速タイム・最高破壊率・最高HP率の平均（率は％）
	private void postRankings(){
		int score = 0, perfects = 0, wins = 0;
		float time = 0f, brakePer = 0f, hpPer = 0f;
		foreach(StageSaveData data in clearDatas){
			score += data.higeScore;
			if(data.perfectCleared) perfects++;
			// Score and perfects count every record, but the averages use only stages that have
			// been won.
			if(data.winCount == 0) continue;
			wins++;
			time += data.fastestTime;
			brakePer += data.bestBrakePer;
			hpPer += data.bestHPPer;
		}
		TRankRanking trank = Singleton<TRankRanking>.Instance;
		trank.postScoreRanking(score);
		trank.postPerfectWinRanking(perfects);
		// postRankings is called only after a win has been counted, so wins is at least 1 here.
		// Example: two won stages with fastest times 30 and 50 post 40; best break rates 0.8 and
		// 0.6 post 70.
		trank.postTimeRanking(time / wins);
		trank.postBreakPerRanking(brakePer * 100f / wins);
		trank.postLifePerRanking(hpPer * 100f / wins);
		Singleton<LobiService>.Instance.postScoreRanking(score);
	}

	// このステージから接続しているステージを開く。階級2・3の最初のステージが初めて開いたら階級クリア
	private void openNextStages(int stageNum){
		for(int i = 1; i <= stageDatas.Count; i++){
			// clearDatas is indexed by the stage-setting count, so it must have at least as many
			// records.
			StageSaveData next = clearDatas[i - 1];
			// Stages that are already playable are skipped, so each tier flag below is raised only
			// the first time its stage opens.
			if(next.playable){
				continue;
			}
			// A stage opens if any of its connectionFromStages equals the won stage. Example:
			// winning 19 opens stage 20 if 20 lists 19.
			foreach(int from in stageDatas[i - 1].connectionFromStages){
				if(from != stageNum){
					continue;
				}
				next.playable = true;
				if(i == 20){
					Singleton<GameFlagState>.Instance.setFlag(GameFlagEnum.FirstLevel1Cleared, true);
				}else if(i == 39){
					Singleton<GameFlagState>.Instance.setFlag(GameFlagEnum.FirstLevel2Cleared, true);
				}
				break;
			}
		}
	}

	/// <summary>
	/// 敗北の記録。獲得EXPを返す
	/// </summary>
	public int stageFailed(int stageNum){
		StageSaveData data = getStageClearData(stageNum);
		// The count goes up before analytics, so the new count is what gets sent.
		data.loseCout++;
		Singleton<ChallengeManager>.Instance.countUp(ChallengeIDEnum.BattleLose);
		Singleton<AnalyticsManager>.Instance.sendBattleFailed(stageNum, data.loseCout, Singleton<PlayerDataManager>.Instance.getLv());
		dataSave();
		// Failure EXP depends only on the stage number.
		return Singleton<ExpManager>.Instance.stageFailedEXP(stageNum);
	}

	private void Start(){
		DontDestroyOnLoad(gameObject);
		dataLoad();
	}

	// ステージ設定はAsset_Resourcesの並び（ステージ番号順）で読む
	private void loadStageDatas(){
		// Settings are loaded only on the first call.
		if(stageDatas != null){
			return;
		}
		stageDatas = new List<StageDataSO>();
		foreach(string path in ResourceFileName.Asset_Resources.Asset_List){
			if(!path.StartsWith(STAGE_DATA_PATH)){
				continue;
			}
			StageDataSO data = Resources.Load(path) as StageDataSO;
			if(data == null){
				Debug.LogError("StageDataManager Error : StageData was not Found [" + path + "]");
			}
			// A missing asset is logged and null is still added, so later stages keep their
			// numbers.
			stageDatas.Add(data);
		}
		Debug.Log("StageData loaded : " + stageDatas.Count);
	}

	private void dataLoad(){
		loadStageDatas();
		// Records are read from the save only once; dataSave later writes this same list back.
		if(clearDatas == null){
			clearDatas = Singleton<SaveManager>.Instance.loadStageScore();
		}
	}

	public void dataSave(){
		// 読み込み前は保存しない
		if(clearDatas == null){
			return;
		}
		Singleton<SaveManager>.Instance.saveStageScore(clearDatas);
	}

	public void DebugReestStageClearData(){
		Singleton<SaveManager>.Instance.resetStageScore();
		// Reloading after the reset makes the in-memory records match the fresh save.
		clearDatas = Singleton<SaveManager>.Instance.loadStageScore();
	}

	// 1からstageNumまでを遊べるようにする
	public void DebugStagePlayable(int stageNum){
		dataLoad();
		// A number larger than the record count opens every stage. Example: stageNum 3 opens
		// indexes 0 to 2.
		for(int i = 0; i < stageNum && i < clearDatas.Count; i++){
			clearDatas[i].playable = true;
		}
		dataSave();
	}
}
