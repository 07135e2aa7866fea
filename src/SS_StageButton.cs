/*
 * Sets up one stage-select button from the stage's save record and static data, and reports clicks
 * to StageSelectManager with its stage number. initialize can run many times. The child-count
 * checks keep the character and weapon icons from being added twice, while labels and visibility
 * are refreshed each time.
 */
using UnityEngine;

public class SS_StageButton : MonoBehaviour {

	private StageSelectManager stageSelectManager;

	[SerializeField,Label("キャラクタ表示Root")]private UIWidget charactorRoot;
	[SerializeField,Label("武器表示Root")]private UIWidget weaponRoot;
	[SerializeField,Label("ランク表示Label")]private UILabel rankLabel;
	[SerializeField,Label("消費元気表示Label")]private UILabel costHealathLabel;
	[SerializeField,Label("BossLabel")]private UILabel bossLabel;
	[SerializeField,Label("100%クリア星Sprite")]private UISprite starSprite;

	[SerializeField,Label("キャラクタ表示スケール")]private float chactorScale = 0.8f;
	[SerializeField,Label("武器表示スケール")]private float weaponScale = 0.8f;

	[Label("Fromライン表示Root")]public UIWidget fromLineRoot;

	[Label("ステージ番号")]public int stageNum = 1;
	public void initialize(){
		StageSaveData stageData = Singleton<StageDataManager>.Instance.getStageClearData (stageNum);
		StageDataSO data = Singleton<StageDataManager>.Instance.getStageData (stageNum);
		if(stageData.playable == true){
			this.gameObject.SetActive( true );
			if(charactorRoot.transform.childCount == 0){
				GameObject gui = NGUITools.AddChild( charactorRoot.gameObject, data.charactorGUI);
				NGUITools.AdjustDepth(gui, charactorRoot.depth +1);
				gui.transform.localPosition = Vector3.zero;
				// A Z scale of 0 flattens the icon; only X and Y use chactorScale.
				gui.transform.localScale = new Vector3( chactorScale, chactorScale, 0 );
			}
			// A cost of 5 shows as "-5".
			costHealathLabel.text = "-" + data.costHealth;
			
			// The weapon icon and rank appear only after at least one win, and only for stages
			// that drop a weapon; otherwise both are hidden.
			if(stageData.winCount > 0 && data.dropWeapon != WeaponTypeEnum.None){
				weaponRoot.gameObject.SetActive( true);
				rankLabel.gameObject.SetActive( true);
				if(weaponRoot.transform.childCount == 0){
					UISprite atlasSprite = Singleton<WeaponDataManager>.Instance.getAtlasPrefab(data.dropWeapon);
					GameObject gui = NGUITools.AddChild( weaponRoot.gameObject, atlasSprite.gameObject);
					NGUITools.AdjustDepth(gui, weaponRoot.depth +1);
					gui.transform.localPosition = Vector3.zero;
					gui.transform.localScale = new Vector3( weaponScale, weaponScale, 0 );
				}
				
				rankLabel.text = Singleton<WeaponDataManager>.Instance.getEquipWeaponData(data.dropWeapon).rankName;
			} else {
				weaponRoot.gameObject.SetActive( false );
				rankLabel.gameObject.SetActive( false );
			}
			starSprite.gameObject.SetActive( stageData.perfectCleared );
			bossLabel.gameObject.SetActive( data.boss );
		} else {
			this.gameObject.SetActive( false );
		}
		// onClick uses this reference, so it depends on initialize having run at least once.
		if(stageSelectManager == null){
			stageSelectManager = GameObject.FindGameObjectWithTag("SceneManager").GetComponent<StageSelectManager>();
		}
	}
	
	public void onClick(){
		stageSelectManager.stageButtonClicked( stageNum );
	}
}
