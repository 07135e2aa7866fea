/*
 * Shows a full-screen cut-in sprite under the tagged GUI root and later hides it. showLoadingCut
 * spawns the sprite, plays its tween forward and then runs the caller's callback, and
 * hideLoadingCut plays it in reverse and destroys the panel when done.
 */
using UnityEngine;

public class DispLoadingCut : MonoBehaviour{
	[SerializeField]
	private string guiRootTag;
	[SerializeField]
	private UISprite  cutinSpritePrefab;//ロード遷移時の演出用白コマ

	private GameObject panel;
	// The panel being hidden: a new cut-in may start before its reverse ends.
	private GameObject hidingPanel;
	private System.Action endCallBack;

	public void showLoadingCut(System.Action callback){

		GameObject guiroot = GameObject.FindGameObjectWithTag(guiRootTag);
		panel = NGUITools.AddChild(guiroot, cutinSpritePrefab.gameObject);
		UISprite sptite = panel.GetComponent<UISprite>();

		// Anchoring 10 units past each edge makes the sprite overhang the root.
		sptite.SetAnchor(guiroot,-10,-10,10,10);
		NGUITools.AdjustDepth(panel, 1000);

		endCallBack = callback;

		UITweener tweener = panel.GetComponent<UITweener>();
		if(tweener == null){
			endCallBack();
		}else{
			tweener.eventReceiver = this.gameObject;
			// The tweener calls these methods by name on eventReceiver, so renaming _tweenEnd or
			// _hideEnd breaks the callbacks.
			tweener.callWhenFinished = "_tweenEnd";

			tweener.PlayForward();
		}
	}

	void _tweenEnd(){
		if(endCallBack != null)endCallBack();//guiに何かやらせたい時用
	}

	public void hideLoadingCut(){
		hidingPanel = panel;
		UITweener tweener = panel.GetComponent<UITweener>();
		
		if(tweener == null){
			_hideEnd();
		}else{
			tweener.eventReceiver = this.gameObject;
			tweener.callWhenFinished = "_hideEnd";
			
			tweener.PlayReverse();
		}
	}

	void _hideEnd(){
		Destroy (hidingPanel);
	}


}
