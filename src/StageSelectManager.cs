/*
 * Scene manager for stage select. initialize unlocks the level 2 and 3 tabs when stages 20 and 39
 * are playable, then switches to the current or saved level. changeGameLevel shows that level's
 * map and background, refreshes its stage buttons and dims the other tabs. stageButtonClicked
 * checks health and equipped weapons before starting a battle. finalize records the active map's
 * position, and quitting saves the level.
 */
using UnityEngine;

public class StageSelectManager : ISceneManager {
	
	[SerializeField,Heading("ステージ選択 設定")]private string _hoge1;
	[SerializeField]private SS_FitScalingStageField stageFieldLv1;
	[SerializeField]private SS_FitScalingStageField stageFieldLv2;
	[SerializeField]private SS_FitScalingStageField stageFieldLv3;
	
	[SerializeField,Heading("元気不足ウィンドウ")]private string _hoge4;
	[SerializeField]private SS_HealLackWindow healthLackWindow;
	
	[SerializeField,Heading("エラーメッセージ")]private string _hoge2;
	[SerializeField]private ErrorMessageBoard healthError;
	[SerializeField]private ErrorMessageBoard equipError;
	[SerializeField,Heading("レベルクリア表示")]private string _hoge5;
	[SerializeField]private SS_LevelClearDisp levelClearDisp;
	
	[SerializeField,Heading("ゲームレベル変更")]private string _hoge3;
	[SerializeField]private UIPanel gameLv1;
	[SerializeField]private UIPanel gameLv2;
	[SerializeField]private UIPanel gameLv3;
	[SerializeField]private UISprite gameBackLv1;
	[SerializeField]private UISprite gameBackLv2;
	[SerializeField]private UISprite gameBackLv3;
	[SerializeField]private SS_GameLvChange lv1Button;
	[SerializeField]private SS_GameLvChange lv2Button;
	[SerializeField]private SS_GameLvChange lv3Button;
	
	[SerializeField]private UISprite mapFrame;
	
	/// <summary>
	/// Static, so it is shared by all instances. initialize looks it up by tag only while it
	/// compares equal to null, and the heal callback relies on that.
	/// </summary>
	private static MainFrameManager mainFrame;
	
	/// <summary>
	/// -1 means no level has been shown yet; initialize then falls back to the saved last-played
	/// level.
	/// </summary>
	private int currentGameLv = -1;
	
	private Vector2 lastFieldPos;
	
	/// <summary>
	/// Color.clear marks a tab color not yet captured; changeGameLevel records each tab's original
	/// sprite color on first use.
	/// </summary>
	private Color lv1FrameColor = Color.clear;
	private Color lv2FrameColor = Color.clear;
	private Color lv3FrameColor = Color.clear;
	
	public override void initialize(int arg ){
		
		lv1Button.gameObject.SetActive(true);
		lv1Button.initialize(changeGameLevelButtonTouched );
		StageSaveData stage20 = Singleton<StageDataManager>.Instance.getStageClearData (20);
		if(stage20.playable == true){
			lv2Button.gameObject.SetActive(true);
			lv2Button.initialize(changeGameLevelButtonTouched );
		} else {
			lv2Button.gameObject.SetActive(false);
		}

		StageSaveData stage39 = Singleton<StageDataManager>.Instance.getStageClearData (39);
		if(stage39.playable == true){
			lv3Button.gameObject.SetActive(true);
			lv3Button.initialize(changeGameLevelButtonTouched );
		} else {
			lv3Button.gameObject.SetActive(false);
		}
		
		int lv = currentGameLv;
		if(currentGameLv == -1){
			lv = SaveManager.LastPlayLevel.load ();
		}
		// When called with the current level, changeGameLevel also restores the scroll position
		// saved by finalize; on the first initialize currentGameLv is still -1, so the map keeps
		// its default position.
		changeGameLevel( lv );

		if(mainFrame== null){
			mainFrame = GameObject.FindGameObjectWithTag("MainFrameManager").GetComponent<MainFrameManager>();
		}
	}
	
	public override void finalize(){
		// Only one map is active at a time, so this stores the shown level's position. If neither
		// of the first two maps is active, the level 3 map is assumed.
		if(stageFieldLv1.gameObject.activeInHierarchy){
			lastFieldPos = stageFieldLv1.transform.position;
		} else if( stageFieldLv2.gameObject.activeInHierarchy) {
			lastFieldPos = stageFieldLv2.transform.position;
		} else {
			lastFieldPos = stageFieldLv3.transform.position;
		}
		
	}
	
	public override void androidBackKeyPushed(){
		// Back closes the health window first; the finish view appears only when that window is
		// hidden.
		if(healthLackWindow.isShowWindow()){
			healthLackWindow.closeButtonTouched ();
		} else {
			Singleton<ShowADsManager>.Instance.showFinishView();	
		}
	}
	
	public void dispLevelClearWindow( int lv ){
		// Levels other than 1 to 3 show nothing. Clearing level 1 or 2 follows up with help about
		// the newly unlocked map; level 3 has no follow-up.
		if(lv == 1){
			levelClearDisp.dispLevelClearView( 1, level1CleerdDispFinish);
		} else if (lv == 2) {
			levelClearDisp.dispLevelClearView( 2, level2CleerdDispFinish);
		} else if (lv == 3) {
			levelClearDisp.dispLevelClearView( 3, level3CleerdDispFinish);
		}
	}
	
	private void level1CleerdDispFinish(){
		Singleton<HelpWindow>.Instance.disp( HelpEnum.UnlockLevel2Map, () => {} );
	}
	
	private void level2CleerdDispFinish(){
		Singleton<HelpWindow>.Instance.disp( HelpEnum.UnlockLevel3Map, () => {} );
	}
	
	private void level3CleerdDispFinish(){
	}
	
	////////////
	
	public void stageButtonClicked( int stageNum ){
		StageDataSO stage = Singleton<StageDataManager>.Instance.getStageData( stageNum );
		int currentHealth = Singleton<HealthManager>.Instance.getCurrentHealth();
		// Equal health is enough: with health 5 and cost 5, play continues, while health 4 opens
		// the shortage window. That window's heal button opens the main frame's heal window.
		if(currentHealth < stage.costHealth){
			healthLackWindow.show( healthLackWindowHealButtonTouched );
		} else {
			WeaponTypeEnum[] weapons = Singleton<PlayerDataManager>.Instance.getNestStatus().equipWeapons;
			bool equiped = false;
			// At least one equipped weapon must be outside the listed types, which are skipped
			// along with None. For example, [None, Heal_A] gives the equip error, while any
			// unlisted type sets equiped and ends the loop. An empty array also gives the error.
			foreach(WeaponTypeEnum wt in weapons){
				if(wt == WeaponTypeEnum.None ||
				   wt == WeaponTypeEnum.Aura_A ||
				   wt == WeaponTypeEnum.Aura_B ||
				   wt == WeaponTypeEnum.Aura_C ||
				   wt == WeaponTypeEnum.Barrier_A ||
				   wt == WeaponTypeEnum.Barrier_B ||
				   wt == WeaponTypeEnum.Barrier_C ||
				   wt == WeaponTypeEnum.Heal_A ||
				   wt == WeaponTypeEnum.Heal_B ||
				   wt == WeaponTypeEnum.Heal_C ||
				   wt == WeaponTypeEnum.Laser_A ||
				   wt == WeaponTypeEnum.Laser_B ||
				   wt == WeaponTypeEnum.Laser_C ||
				   wt == WeaponTypeEnum.Parasol_A ||
				   wt == WeaponTypeEnum.Parasol_B ||
				   wt == WeaponTypeEnum.Parasol_C ||
				   wt == WeaponTypeEnum.Shield_A ||
				   wt == WeaponTypeEnum.Shield_B ||
				   wt == WeaponTypeEnum.Shield_C ||
				   wt == WeaponTypeEnum.Splash_A ||
				   wt == WeaponTypeEnum.Splash_B ||
				   wt == WeaponTypeEnum.Splash_C ||
				   wt == WeaponTypeEnum.Thunder_A ||
				   wt == WeaponTypeEnum.Thunder_B ||
				   wt == WeaponTypeEnum.Thunder_C ){
						continue;
				}
				equiped = true;
				break;
			}
			
			if(!equiped){
				equipError.show ();
				return;
			}
			
			Singleton<GameController>.Instance.gotoBattleStartScene( stageNum );
		}
	}
	
	///////////
	
	private void changeGameLevelButtonTouched( int lv ){
		// Tapping the tab already shown does nothing, which also skips the scroll-position restore
		// in changeGameLevel.
		if(currentGameLv == lv){
			return;
		}
		changeGameLevel(lv);
	}
	
	private void changeGameLevel( int lv ){
		// Out-of-range levels, such as a saved -1 or 0, return before any panel changes and leave
		// currentGameLv as it was.
		if(lv < 1 || lv >3){
			return;
		}
		gameLv1.gameObject.SetActive( lv == 1 );
		gameLv2.gameObject.SetActive( lv == 2 );
		gameLv3.gameObject.SetActive( lv == 3 );
	
		gameBackLv1.gameObject.SetActive( lv == 1 );
		gameBackLv2.gameObject.SetActive( lv == 2 );
		gameBackLv3.gameObject.SetActive( lv == 3 );
		
		if(lv1FrameColor == Color.clear){
			lv1FrameColor = lv1Button.GetComponent<UISprite>().color;
		}
		if(lv2FrameColor == Color.clear){
			lv2FrameColor = lv2Button.GetComponent<UISprite>().color;
		}
		if(lv3FrameColor == Color.clear){
			lv3FrameColor = lv3Button.GetComponent<UISprite>().color;
		}
		
		if(lv == 1){
			// Buttons are re-initialized on every switch, so locks, weapon icons and stars follow
			// current save data.
			foreach(Transform t in stageFieldLv1.gameObject.transform){
				SS_StageButton stgBtn = t.GetComponent<SS_StageButton>();
				if(stgBtn != null){
					stgBtn.initialize();
				}
			}
			mapFrame.color = lv1FrameColor;
			lv1Button.GetComponent<UISprite>().color = lv1FrameColor;
			// Unselected tabs lose 0.2 on each RGB channel, with alpha kept: (1, 0.8, 0.6, 1)
			// becomes (0.8, 0.6, 0.4, 1). Subtracting from the captured original keeps repeated
			// switches from darkening a tab further.
			lv2Button.GetComponent<UISprite>().color = lv2FrameColor - new Color(0.2f,0.2f,0.2f,0);
			lv3Button.GetComponent<UISprite>().color = lv3FrameColor - new Color(0.2f,0.2f,0.2f,0);
			
			stageFieldLv1.initialize();
		} else if(lv == 2 ){
			foreach(Transform t in stageFieldLv2.gameObject.transform){
				SS_StageButton stgBtn = t.GetComponent<SS_StageButton>();
				if(stgBtn != null){
					stgBtn.initialize();
				}
			}
			mapFrame.color = lv2FrameColor;
			lv1Button.GetComponent<UISprite>().color = lv1FrameColor - new Color(0.2f,0.2f,0.2f,0);
			lv2Button.GetComponent<UISprite>().color = lv2FrameColor;
			lv3Button.GetComponent<UISprite>().color = lv3FrameColor - new Color(0.2f,0.2f,0.2f,0);
			
			stageFieldLv2.initialize();
		} else {
			foreach(Transform t in stageFieldLv3.gameObject.transform){
				SS_StageButton stgBtn = t.GetComponent<SS_StageButton>();
				if(stgBtn != null){
					stgBtn.initialize();
				}
			}
			mapFrame.color = lv3FrameColor;
			lv1Button.GetComponent<UISprite>().color = lv1FrameColor - new Color(0.2f,0.2f,0.2f,0);
			lv2Button.GetComponent<UISprite>().color = lv2FrameColor - new Color(0.2f,0.2f,0.2f,0);
			lv3Button.GetComponent<UISprite>().color = lv3FrameColor;
			stageFieldLv3.initialize();
		}
		
		// currentGameLv still holds the previous level here, so the saved position is restored
		// only when the same level is redrawn. RestrictWithinBounds(true) then snaps the map back
		// inside the scroll view at once.
		if(currentGameLv == lv){
			if( stageFieldLv1.gameObject.activeInHierarchy){
				stageFieldLv1.transform.position = lastFieldPos;
				stageFieldLv1.transform.parent.GetComponent<UIScrollView>().RestrictWithinBounds( true );
			} else if( stageFieldLv2.gameObject.activeInHierarchy){
				stageFieldLv2.transform.position = lastFieldPos;
				stageFieldLv2.transform.parent.GetComponent<UIScrollView>().RestrictWithinBounds( true );
				
			} else {
				stageFieldLv3.transform.position = lastFieldPos;
				stageFieldLv3.transform.parent.GetComponent<UIScrollView>().RestrictWithinBounds( true );
			}
		}
		currentGameLv = lv;
	}
	
	private void healthLackWindowHealButtonTouched( ){
		mainFrame.showHealWindow();
	}
	
	public void chatButtonTouched( ){
		Singleton<LobiService>.Instance.openChat();
	}
	
	public void openPlayVideosButtonTouched( ){
		Singleton<LobiService>.Instance.openPlayVideos();
	}
	
	void Awake(){
		Singleton<GameController>.Instance.dispMainFrame();
	}
	
	void OnApplicationQuit(){
		// If initialize never ran, this saves -1, which changeGameLevel rejects on the next load.
		SaveManager.LastPlayLevel.save( currentGameLv );
	}
}
