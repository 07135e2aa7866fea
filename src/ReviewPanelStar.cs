/*
 * Passes a touch on this star to the review panel with its index, and sets the star's widget to
 * white or dark grey.
 */
using UnityEngine;

public class ReviewPanelStar : MonoBehaviour {

	[SerializeField] ReviewPanel reviewPanel;
	public int no;

	public void starTouched(){
		reviewPanel.starTouched (no);
	}

	public void setActive(bool on){
		if (on) {
			GetComponent<UIWidget>().color = Color.white;
		} else {
			GetComponent<UIWidget>().color = new Color (0.25f, 0.25f, 0.25f);
		}
	}
}
