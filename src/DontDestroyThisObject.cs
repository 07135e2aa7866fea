/*
 * Keeps its GameObject alive across scene loads, marked as soon as Awake runs.
 */
using UnityEngine;

public class DontDestroyThisObject : MonoBehaviour
{
	private void Awake()
	{
		DontDestroyOnLoad( this.gameObject );
	}
}
