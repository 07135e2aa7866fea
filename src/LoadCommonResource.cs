/*
 * Instantiates the listed prefabs under the scene object "Common" one per frame in a coroutine.
 * Blank, "None" and non-Prefabs/Common entries are skipped, and the callback runs once the list is
 * done.
 */
using UnityEngine;
using System.Collections;

public class LoadCommonResource : MonoBehaviour{
	private System.DateTime loadStartTime;
	[HideInInspector]
	public string[] commonPrefabNames = new string[]{};

	public  void resourcesLoadingStart( System.Action callback ){
		StartCoroutine ( loadResources (callback) );
	}

	private IEnumerator loadResources(System.Action callback){
		GameObject common = GameObject.Find ("Common");
		string prefile = string.Empty;
		foreach (string res in commonPrefabNames) {
			if( res == string.Empty || res == "None" )
			{
				continue;
			}else{
				if( prefile != string.Empty )
				{
					// The time logged for the previous entry runs until this one starts, so it
					// includes that entry's one-frame yield.
					Debug.Log ( "Resouces [" + prefile + "] loading Time :" + (System.DateTime.Now - loadStartTime).TotalMilliseconds );
				}
				prefile = res;				
				loadStartTime = System.DateTime.Now;
			}
			try{
				if( res.Contains ( "Prefabs/Common" ) ){	
					GameObject prefab = Resources.Load<GameObject>( res );
					// A prefab is skipped if Common already has a child with its name. Any
					// exception, such as a missing asset or no Common object, is logged with its
					// path and the loop carries on.
					if( null == common.transform.FindChild ( prefab.name ) )
					{
						GameObject obj = Instantiate (prefab) as GameObject;
						obj.transform.parent = common.transform ;
					}else{
						Debug.Log ( "Resouces [" + res + "] is aleady exist in common" );
					}
				}else{
					Debug.LogWarning("Resouce loading error : " + res + " is not in Prefabs/Common" );
					// This skips the yield, so a rejected path costs no frame.
					continue;
				}
			}catch(System.Exception e_){
				Debug.LogError( e_.Message +  " (" + res + " ) " );
			}
			yield return 0;
		}

		callback.Invoke ();
	}
}
