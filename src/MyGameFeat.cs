using UnityEngine;

/// <summary>
/// GameFeat icon ads and app list. Activated in Start; icons are shown and hidden only on a change.
/// </summary>
public class MyGameFeat : MonoBehaviour {

	[SerializeField] private string mediaID = string.Empty;

	bool activated = false;
	bool showingIcon = false;

	void Start () {
		GameFeatPlugin.Activate (mediaID);
		activated = true;
	}

	public void showIcons () {
		// Does nothing until Start has activated the SDK.
		if (!activated) { return ; }
		if (showingIcon == true) { return ; }

		showingIcon = true;
		GameFeatPlugin.ShowIcons ();
		Debug.Log ("GameFeat Icon show") ;
	}

	public void hideIcons () {
		if (!activated) { return ; }
		if (showingIcon == false) { return ; }

		showingIcon = false;
		GameFeatPlugin.HideIcons ();
		Debug.Log ("GameFeat Icon hide") ;
	}

	// おすすめアプリ一覧
	public void showListView () {
		if (!activated) { return ; }

		GameFeatPlugin.ShowListView ();
		Debug.Log ("GameFeat List show") ;
	}
}
