/*
 * On start, moves this widget's top and bottom anchors down by the ad icon height and keeps them
 * 80 units apart, so an icon 50 high puts them at -160 and -240.
 */
using UnityEngine;

public class SS_LevelSelect : MonoBehaviour {


	private void Start(){

		int iconHeight = Singleton<ShowADsManager>.Instance.getIconHeight ();
		UIWidget w = GetComponent<UIWidget> ();
		w.topAnchor.absolute = -iconHeight - 110;
		w.bottomAnchor.absolute = -iconHeight - 190;
		w.UpdateAnchors ();
		w.ResetAnchors ();

	}


}
