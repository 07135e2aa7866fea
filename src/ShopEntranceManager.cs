/*
 * Scene manager for the shop entrance. It shows the attention window on this instance's first
 * initialize and sends the item and coin shop buttons to GameController. On Android back, it
 * closes the window if open or else returns to stage select.
 */
using UnityEngine;

public class ShopEntranceManager : ISceneManager {

	[SerializeField,Heading("ショップ入り口 設定")]private string _hoge1;
	[SerializeField]private UILabel EXPUpLabel;
	[SerializeField]private UILabel getRareLabel;
	[SerializeField]private UILabel ATKUpLabel;
	[SerializeField]private UILabel HPUpLabel;
	[SerializeField]private UILabel ASPDUpLabel;

	[SerializeField,Heading("注意ウィンドウ")]private string _hoge2;
	[SerializeField]private SE_AttentionWindow attentionWindow;
	private bool attentionDisped;

	public override void initialize(int arg ){
		// attentionDisped stays true for the object's lifetime, so later initialize calls skip the
		// window.
		if(!attentionDisped){
			attentionDisped = true;
			attentionWindow.show ( );
		}
	}
	
	public override void finalize(){
    }
	
	public override void androidBackKeyPushed(){
		if(attentionWindow.isShow()){
			attentionWindow.hide();
		} else {
			Singleton<GameController>.Instance.gotoStageSelectScene ();
		}
	}
	
	/////////
	
	public void itemShopButtonTouched(){
		Singleton<GameController>.Instance.gotoItemShopScene ();
	}
	
	public void coinShopButtonTouched(){
		Singleton<GameController>.Instance.gotoCoinShopScene ();
	}

	void Awake(){
		Singleton<GameController>.Instance.dispMainFrame();
	}
}
