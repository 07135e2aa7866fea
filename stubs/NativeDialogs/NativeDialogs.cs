// Stands in for the native dialogs plugin component. Nothing is shown: each message box is logged
// and waits until the host answers it with EngineHost.AnswerDialog(button).
using System;
using System.Collections.Generic;
using UnityEngine;

public class NativeDialogs : MonoBehaviour {
	static NativeDialogs instance;
	readonly List<(string title, string message, string[] buttons, Action<string> callback)> pending = new List<(string title, string message, string[] buttons, Action<string> callback)>();

	public static NativeDialogs Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	public void ShowMessageBox(string title, string message, string[] buttons, bool cancellable, Action<string> callback){
		pending.Add((title, message, buttons, callback));
		Debug.Log("NativeDialogs stand-in: \"" + title + "\" " + message + " [" + string.Join("|", buttons) + "]");
	}

	/// <summary>Answers the oldest pending message box with one of its button labels.</summary>
	internal void Answer(string button){
		if(pending.Count == 0)throw new InvalidOperationException("No dialog is waiting for an answer");
		var dialog = pending[0];
		if(Array.IndexOf(dialog.buttons, button) < 0){
			throw new ArgumentException("Dialog \"" + dialog.title + "\" has no button " + button);
		}
		pending.RemoveAt(0);
		Debug.Log("NativeDialogs stand-in: \"" + dialog.title + "\" answered " + button);
		if(dialog.callback != null)dialog.callback(button);
	}
}
