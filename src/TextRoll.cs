using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Shows dispText on the UILabel beside it one character at a time, then calls back.
/// </summary>
public class TextRoll : MonoBehaviour {

	[Multiline(30)]
	public string dispText = string.Empty;

	[SerializeField]
	[Label("1文字の表示時間")]
	private float charInterval = 0.05f;

	public void rollStart(Action finishCallback)
	{
		StartCoroutine(roll(finishCallback));
	}

	private IEnumerator roll(Action finishCallback)
	{
		UILabel label = GetComponent<UILabel>();
		label.text = string.Empty;

		// The last character also stays for one interval before the callback.
		for (int i = 1; i <= dispText.Length; i++) {
			label.text = dispText.Substring(0, i);
			yield return new WaitForSeconds(charInterval);
		}

		finishCallback();
	}
}
