/*
 * A notice window whose frame and input-blocking panel are switched together, so the panel's
 * active state alone tells isShow whether the window is up. show and hide return early when the
 * window is already in that state.
 */
using UnityEngine;

public class SE_AttentionWindow : MonoBehaviour {

	private bool showing;
	
	[SerializeField]private UIWidget frame;
	[SerializeField]private UIWidget untouchPanel;
	
	public bool isShow(){
		return untouchPanel.gameObject.activeSelf;
	}
	
	void Awake(){
		this.gameObject.SetActive( true );
		frame.gameObject.SetActive( false );
		untouchPanel.gameObject.SetActive( false );
	}
	
	public void show (){
		if(isShow()){return;}
		this.gameObject.SetActive( true );
		untouchPanel.gameObject.SetActive( true );
		frame.gameObject.SetActive( true );
	}
	
	public void hide(){
		if(!isShow()){return;}
		this.gameObject.SetActive( true );
		frame.gameObject.SetActive( false );
		untouchPanel.gameObject.SetActive( false );
	}
}
