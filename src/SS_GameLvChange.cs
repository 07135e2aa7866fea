/*
 * When the button is touched, passes its configured level number to the callback given in
 * initialize, which must run first.
 */
using UnityEngine;
using System;

public class SS_GameLvChange : MonoBehaviour {

	[SerializeField] private int lv = 1;
	private Action<int> touchedCallback;

	public void initialize(Action<int> callback){
		touchedCallback = callback;
	}

	public void buttonTouched(){
		touchedCallback.Invoke (lv);
	}

		
}
