/*
 * Queues challenge titles and shows them one at a time as ChallengePopUI children, and keeps its
 * object across scene loads. Update dequeues a title only when no popup is showing and showing is
 * not stopped. The popup's end callback clears showingPop, so the next title can appear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChallengePopupQueue : MonoBehaviour 
{
	[SerializeField]
	private UIRoot guiRoot;
	[SerializeField]
	private  ChallengePopUI popPrefab;

	private Queue<string> popQueue;
	private bool showingPop = false;
	private bool disableShow = false;


	public void popUp( ChallengeData data ){
		// Titles that arrive before Start creates the queue are dropped.
		if( popQueue==null ){
			return;
		}

		popQueue.Enqueue( data.title );
	}

	public void stopPopup(){
		// Blocks only new popups; one already on screen still finishes.
		disableShow = true;
	}

	public void resumePopup(){
		disableShow = false;
	}

	void Start()
	{
		DontDestroyOnLoad( this.gameObject );
		popQueue = new Queue<string>();
	}

	void Update()
	{
		if( showingPop ){
			return;
		}

		if( popQueue == null ){
			return;
		}

		if( popQueue.Count == 0 ) {
			return;
		}

		if( disableShow ){
			return;

		}

		string title = popQueue.Dequeue();
		GameObject go = NGUITools.AddChild( this.gameObject , popPrefab.gameObject );
		NGUITools.AdjustDepth( go , 1 );
		go.GetComponent<ChallengePopUI>().show( guiRoot , title , popUpEndCall );
		showingPop = true;
	}

	private void popUpEndCall(){
		showingPop = false;
	}
}
