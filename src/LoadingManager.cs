/*
 * Runs a one-time startup load, then hands off to the title scene. Awake places a loading sprite
 * under imageRoot. Update then steps a small state machine, and its first pass starts the
 * loadResources coroutine. That coroutine instantiates each "Prefabs/Common" path in
 * commonPrefabNames under the scene object named Common, one per frame. It skips blank entries and
 * prefabs already present by name. When the list is finished, the next Update sets the state to
 * none and calls gotoTitleScene once.
 */
using UnityEngine;
using System.Collections;

public class LoadingManager : MonoBehaviour {

	[HideInInspector]
	public string[] commonPrefabNames = new string[]{};

	[SerializeField] 
	private UISprite loadingImagePrefab;

	[SerializeField]
	private UIWidget imageRoot;

	enum LoadingStateEnum {
		none,
		resource_load_start,
		resource_loading,
		resource_load_end,

	}	

	private AsyncOperation			asyncOP;
	private float                   loadStartTime;
	private LoadingStateEnum 		state = LoadingStateEnum.resource_load_start;

	void Awake(){
		GameObject go = NGUITools.AddChild (imageRoot.gameObject, loadingImagePrefab.gameObject);
		go.GetComponent<UISprite> ().SetAnchor (imageRoot.gameObject, -10, -10, 10, 10);

	}

	void Update(){
		switch(state){
		case LoadingStateEnum.resource_load_start:
			Debug.Log ("Resouces Load Start");
			resourcesLoadingStart ();
			break;
		case LoadingStateEnum.resource_loading:
			break;
		case LoadingStateEnum.resource_load_end :
			Debug.Log ("Resouces Load end");
			state = LoadingStateEnum.none;
			Singleton<GameController>.Instance.gotoTitleScene();
			break;
		}
	}

	/// <summary>
	/// The state leaves resource_load_start before the coroutine begins, so later frames do not
	/// start a second load.
	/// </summary>
	private void resourcesLoadingStart(){
		state = LoadingStateEnum.resource_loading;
		StartCoroutine (loadResources ());
	}

	private void resoucesLoadingEndCall(){
		state = LoadingStateEnum.resource_load_end;
	}

	private IEnumerator loadResources(){
		var common = GameObject.Find ("Common");

		foreach(var res in commonPrefabNames){
			if(res == string.Empty){
				continue;
			}

			loadStartTime = Time.realtimeSinceStartup;
			try 
			{
				if(res.Contains("Prefabs/Common")){
					GameObject prefab = Resources.Load<GameObject>(res);
					// A missing resource or a missing Common object throws here. The catch logs it
					// with the path, and the loop moves to the next entry.
					if(common.transform.FindChild(prefab.name) == null){
						GameObject obj	= Instantiate (prefab) as GameObject;
						obj.name	= prefab.name;
						obj.transform.parent	= common.transform;
						Debug.Log("Resouces ["+res+"] loading Time :" + (Time.realtimeSinceStartup - loadStartTime).ToString());
					}
					else{
						Debug.Log("Resouces ["+res+"] is aleady exist in common");
					}
				}
				else{
					Debug.LogWarning("Resouce loading error : " + res + " is not in Prefabs/Common");
					// This continue skips the one-frame yield below, so a rejected path costs no
					// frame.
					continue;
				}
			}
			catch(System.Exception e)
			{
				Debug.LogError(e.Message + " ("+ res + " ) ");
			}

			yield return 0;
		}

		resoucesLoadingEndCall ();
	}
}
