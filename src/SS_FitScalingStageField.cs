/*
 * Fits a widget and its box collider around the active children of this object, for the parent
 * scroll view. initialize centers on the base object, measures the children's local bounds, and
 * sizes the widget to those bounds plus margine on each side. It then moves the children into the
 * widget frame and clamps the scroll view. Awake must run before initialize, since it caches the
 * widget and the scroll view.
 */
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
[RequireComponent(typeof(BoxCollider))]
public class SS_FitScalingStageField : MonoBehaviour {

	private UIWidget widget;
	private UIScrollView scrollview;

	[SerializeField]
	[Label("位置調整の基準オブジェクト")]
	private GameObject fitBaseObject;

	[SerializeField]
	[Label("上下左右のスペース")]
	private int margine = 100;


	private void Awake(){
		widget = GetComponent<UIWidget> ();
		scrollview = transform.parent.GetComponent<UIScrollView> ();
	}


	public void initialize(){

		// 一旦基準オブジェクトに合わせる = Centerを同じ位置にする
		transform.position = fitBaseObject.transform.position;

		float minX = float.MaxValue;
		float maxX = float.MinValue;
		float minY = float.MaxValue;
		float maxY = float.MinValue;

		foreach (Transform child in transform) {
			if (!child.gameObject.activeSelf)
				continue;
			
			Vector3 pos = child.localPosition;

			if (pos.x > maxX) {
				maxX = pos.x;
			}

			if (pos.x < minX) {
				minX = pos.x;
			}

			if (pos.y > maxY) {
				maxY = pos.y;
			}

			if (pos.y < minY) {
				minY = pos.y;
			}
		}

		// Children spanning x from -300 to 500 with margine 100 give a width of 1000 and a shift
		// of -300 + 500 - 100 = 100, which moves them to -400..400, centred in the widget.
		int widgetX = (int)(maxX - minX) + margine * 2;
		int widgetY = (int)(maxY - minY) + margine * 2;
		widget.SetDimensions (widgetX, widgetY);

		float minusX = minX + ( widgetX * 0.5f ) - margine;
		float minusY = minY + ( widgetY * 0.5f ) - margine;
		// The shift applies to every child, inactive ones included, although only active ones were
		// measured.
		foreach (Transform child in transform) {
			Vector3 p = child.localPosition;
			p.x -= minusX;
			p.y -= minusY;
			child.localPosition = p;
		}

		// The scroll view is clamped only after the children move, so it sees the new bounds.
		scrollview.RestrictWithinBounds (true);

		BoxCollider box = GetComponent<BoxCollider> ();
		box.size = new Vector3 (widgetX, widgetY, 0);
	
		Debug.Log (widgetX + ", " + widgetY);
	}





}
