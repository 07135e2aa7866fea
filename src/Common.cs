/*
 * Singleton component whose GameObject is kept across scene loads once Start runs.
 */
using UnityEngine;

public class Common : Singleton<Common> {
	private void Start()
	{
		DontDestroyOnLoad( this.gameObject );
	}
}
