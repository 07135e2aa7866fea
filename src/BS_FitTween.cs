/*
 * At Start, sets tweenPos to move from toPos offset by fromDiff into toPos.
 */
using UnityEngine;

public class BS_FitTween : MonoBehaviour {

	[SerializeField]TweenPosition tweenPos;
	[SerializeField]Vector3 toPos;
	[SerializeField]Vector3 fromDiff;

	void Start(){
		tweenPos.from = toPos+fromDiff;
		tweenPos.to = toPos;
	}
}
