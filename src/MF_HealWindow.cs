/*
 * Opens and closes a window with NGUI tweens and forwards its two buttons to a MainFrameManager.
 * isShow becomes true only when opening finishes and false only when closing finishes, so show is
 * ignored mid-close and hide is ignored mid-open.
 */
using UnityEngine;

public class MF_HealWindow : MonoBehaviour {
	
	private bool isShow;
	
	[SerializeField]
	private UITweener[] tweens;
	[SerializeField]
	private UITweener[] buttonTweens;
	
	private MainFrameManager mainFrame;
	
	public bool isShowWindow(){
		return isShow;
	}
	
	public void show(MainFrameManager mainFrame){
		if(isShow == true) return;
		
		this.mainFrame = mainFrame;
		
		this.gameObject.SetActive(true);
		// Only the first tween reports completion, so tweens needs at least one element.
		tweens[0].callWhenFinished = "_showEnd";
		tweens[0].eventReceiver = this.gameObject;
		foreach(var tween in tweens){
			tween.enabled = true;
			tween.PlayForward();
		}
		
		// The buttons stay hidden until _showEnd, which restarts their tweens from the beginning.
		foreach(var tween in buttonTweens){
			tween.gameObject.SetActive(false);
		}
	}
	
	void _showEnd(){
		foreach(var tween in buttonTweens){
			tween.gameObject.SetActive(true);
			tween.enabled = true;
			tween.ResetToBeginning();
		}
		
		isShow = true;
	}
	
	public void hide(){
		if(isShow == false) return;
		
		tweens[0].callWhenFinished = "_hideEnd";
		tweens[0].eventReceiver = this.gameObject;
		foreach(var tween in tweens){
			tween.enabled = true;
			tween.PlayReverse();
		}
	}
	
	void _hideEnd(){
		isShow = false;
		
		this.gameObject.SetActive(false);
	}
	
	public void OKButtonTouched(){
		this.mainFrame.healWindowBtnOK();
	}

	public void closeButtonTouched(){
		this.mainFrame.healWindowBtnCancel();
	}
	
}
