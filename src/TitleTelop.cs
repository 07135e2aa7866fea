/*
 * Fades in, rolls the text, fades back out, then calls back and deactivates itself.
 */
using UnityEngine;

public class TitleTelop : MonoBehaviour {

	[SerializeField]
	private TextRoll textRoll;
	[SerializeField]
	private TweenAlpha tweenAlpha;
	#region text
	[SerializeField,Multiline(30)]
	private string dispText = string.Empty;
	#endregion
	private EventDelegate finishEvent;

	//CallBack
	private System.Action finishCallBack;

	private bool disp = false;

	public void telopStart( System.Action callback ){
		// An empty inspector text leaves whatever text textRoll already holds.
		if( dispText != string.Empty )
		{
			textRoll.dispText = dispText;
		}
		finishCallBack = callback;
		finishEvent = new EventDelegate (tweenFinish);
		tweenAlpha.AddOnFinished (finishEvent);
		tweenAlpha.PlayForward ();

	}

	/// <summary>
	/// The same finish delegate fires twice. With disp false the fade-in has ended and the roll
	/// starts; with disp true the reverse fade has ended, so the delegate is removed and the caller
	/// is notified.
	/// </summary>
	private void tweenFinish(){
		if (!disp) {
			disp = true;
			//ロール開始
			textRoll.rollStart( rollFinish );
		} else {
			tweenAlpha.RemoveOnFinished( finishEvent );
			finishEvent = null;
			finishCallBack.Invoke();
			gameObject.SetActive(false);

		}
	}

	void rollFinish(){
		tweenAlpha.PlayReverse();
	}
}
