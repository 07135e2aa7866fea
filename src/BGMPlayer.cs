/*
 * Starts its configured BGM on Start, either at once or as a fade switch lasting fadeTime.
 */
using UnityEngine;

public class BGMPlayer : MonoBehaviour {
	[SerializeField]
	private BGM_TAG BGMFile;
	[SerializeField]
	private bool fadeInOut;
	[SerializeField]
	private float fadeTime = 0.8f;

	void Start ()
	{
		if (!fadeInOut) {
			AudioManager.Instance.playBGM( BGMFile );
		} else {
			AudioManager.Instance.fadeSwitchBGM( BGMFile, fadeTime );	
		}
	}
}
