/*
 * Runs the pre-battle screen for a stage. initialize resets per-visit state, shows the recording
 * toggle when supported and enabled, places one to three copies of the stage's character image,
 * wires the item buttons and starts the delayed intro tweens. startButtonTouched charges the
 * stage's health cost and, only on Use_OK, consumes each selected item, stores the recording
 * choice and enters battle. During the tutorial, start skips all costs, and the item and return
 * buttons are ignored. nextScene blocks repeated scene changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleStartManager : ISceneManager{

	[Heading("バトルスタートシーン 設定")]
	[SerializeField]string _hoge;
	[Label("表示アニメーション")][SerializeField]UITweener[] tweens;
	[Label("シーン表示後アニメ開始ディレイ")][SerializeField]float startWaitTime = 0.6f;
	
	[Heading("キャラクタ表示")]
	[SerializeField]string _hoge2;
	[Label("敵表示スケール")][SerializeField]float enemyScale = 0.6f;
	[Label("敵1表示ルート")][SerializeField]UIWidget enemyRoot1;
	[Label("敵2表示ルート")][SerializeField]UIWidget enemyRoot2;
	[Label("敵3表示ルート")][SerializeField]UIWidget enemyRoot3;

	[Heading("アイテム使用ボタン")]
	[SerializeField]string _hoge3;
	[SerializeField]BS_UseItemButton[] itemUseButtons;
	
	[Heading("敵情報ウィンドウ")]
	[SerializeField]string _hoge4;
	[Label("敵情報")][SerializeField]EnemyInfoWindow enemyInfo;

	[Heading("敵情報ウィンドウ")]
	[SerializeField]string _hoge5;
	[Label("音声実況チェック")][SerializeField]UIToggle recButton;
	
	bool nextScene;
	Dictionary<SpecialItemEnum,bool> itemUseState = new Dictionary<SpecialItemEnum, bool>();
	int stageNum=1;
	bool rec;

	public override void initialize(int stageNum){
		nextScene = false;
		this.stageNum = stageNum;
		itemUseState.Clear();
		if(LobiService.Instance.isRecSupported() && OptionManager.Instance.BattleRecOn){
			recButton.gameObject.SetActive(true);
		}else{
			recButton.gameObject.SetActive(false);
		}
		// The toggle starts off on every visit, even while hidden.
		recButton.value = false;	
		
		StageDataSO sDataSO = StageDataManager.Instance.getStageData(stageNum);
		GameObject enemyObj = sDataSO.charactorGUI;
		// Copies left from an earlier visit are destroyed before new ones are added.
		foreach(Transform child in enemyRoot1.transform){
			GameObject.Destroy(child.gameObject);
		}
		foreach(Transform child in enemyRoot2.transform){
			GameObject.Destroy(child.gameObject);
		}
		foreach(Transform child in enemyRoot3.transform){
			GameObject.Destroy(child.gameObject);
		}
		
		// Root 3 is filled for Triples and TournamentThree, root 2 also for Doubles and
		// TournamentTow, and root 1 always; e.g. a Doubles stage shows two copies.
		if(sDataSO.battleType == StageBattleTypeEnum.Triples 
		   || sDataSO.battleType == StageBattleTypeEnum.TournamentThree){
			GameObject eObj3 = NGUITools.AddChild(enemyRoot3.gameObject,enemyObj);
			NGUITools.AdjustDepth(eObj3,enemyRoot3.depth+1);
			eObj3.transform.localScale = new Vector3(enemyScale,enemyScale,0);
		}
		
		if(sDataSO.battleType == StageBattleTypeEnum.Doubles
 		   || sDataSO.battleType == StageBattleTypeEnum.TournamentTow
		   || sDataSO.battleType == StageBattleTypeEnum.Triples 
		   || sDataSO.battleType == StageBattleTypeEnum.TournamentThree){
			GameObject eObj2 = NGUITools.AddChild(enemyRoot2.gameObject,enemyObj);
			NGUITools.AdjustDepth(eObj2,enemyRoot2.depth+1);
			eObj2.transform.localScale = new Vector3(enemyScale,enemyScale,0);
		}
		
		GameObject eObj1 = NGUITools.AddChild(enemyRoot1.gameObject,enemyObj);
		NGUITools.AdjustDepth(eObj1,enemyRoot1.depth+1);
		eObj1.transform.localScale = new Vector3(enemyScale,enemyScale,0);
		
		foreach(BS_UseItemButton button in itemUseButtons){
			button.initialize(useItemButtonTouched,addItemButtonTouched);
		}
		
		StartCoroutine(_init());
	}

	public override void finalize(){
	}

	/// <summary>
	/// Hides every tween target, waits startWaitTime, then re-enables each one and restarts it from
	/// the beginning so the intro plays on every visit.
	/// </summary>
	IEnumerator _init(){
		foreach(UITweener tw in tweens){
			tw.enabled = false;
			tw.gameObject.SetActive(false);
		}
		yield return new WaitForSeconds(startWaitTime);
		foreach(UITweener tw in tweens){
			tw.gameObject.SetActive(true);
			tw.enabled = true;
			tw.ResetToBeginning();
		}
	}
	
	public override void androidBackKeyPushed(){
		if(enemyInfo.isShow()){
			enemyInfo.hide();
		}else{
			GameController.Instance.backtoBattleStartScene();
		}
	}
	
	/// <summary>
	/// Choices made before the tutorial ends are not recorded.
	/// </summary>
	void useItemButtonTouched(SpecialItemEnum item,bool on){
		if(GameController.Instance.tutorialStep != TutorialStepEnum.TutorialEnd) return;
		Debug.Log("Use item button :"+item);
		itemUseState[item] = on;
	}

	void addItemButtonTouched(){
		if(GameController.Instance.tutorialStep != TutorialStepEnum.TutorialEnd) return;
		Debug.Log("Add item button");
		GameController.Instance.gotoItemShopScene();
	}
	
	public void startButtonTouched(){
		if(nextScene) return;
		if(GameController.Instance.tutorialStep == TutorialStepEnum.TutorialEnd){
			StageDataSO stageData = StageDataManager.Instance.getStageData(stageNum);
			// Health is charged before any item is used; any other result leaves items, nextScene
			// and the scene unchanged, so start can be pressed again.
			ChangeHealthResultEnum result = HealthManager.Instance.useHealth(stageData.costHealth);
			
			if(result == ChangeHealthResultEnum.Use_OK){
				foreach(var data in itemUseState){
					if(data.Value){
						ItemManager.Instance.useItem(data.Key,1);
						AnalyticsManager.Instance.sendItemUse(data.Key,stageNum);
						ChallengeManager.Instance.countUp(ChallengeIDEnum.ItemUse);
					}
				}
				
				// The mic choice only counts when the toggle was shown; otherwise it is forced
				// off.
				if(recButton.gameObject.activeSelf){
					GameController.Instance.recBattleWithMic = recButton.value;
				}else{
					GameController.Instance.recBattleWithMic = false;
				}
				
				GameController.Instance.gotoBattleScene();
				nextScene = true;
			}
		}else{
			GameController.Instance.gotoBattleScene();
			nextScene = true;
		}
	}

	public void returnButtonTouched(){
		if(GameController.Instance.tutorialStep != TutorialStepEnum.TutorialEnd) return;
		if(nextScene)return;
		nextScene = true;
		GameController.Instance.backtoBattleStartScene();
	}

	public void enemyInfoButtonTouched(){
		enemyInfo.show(stageNum);
	}

	/// <summary>
	/// Hides the tween targets before the first initialize, so they stay out of view until _init
	/// starts them.
	/// </summary>
	void Awake(){
		//アニメーションを初期化
		foreach(UITweener tw in tweens){
			tw.gameObject.SetActive(false);
		}
	}
}
