/*
 * Runs in LateUpdate, after the frame's Update calls, and copies the assigned target's world
 * position onto this object each frame.
 */
using UnityEngine;

public class SS_BackMove : MonoBehaviour {

	[SerializeField]
	private Transform adjustTarget;


	private void LateUpdate(){
		transform.position = adjustTarget.position;
	}








}
