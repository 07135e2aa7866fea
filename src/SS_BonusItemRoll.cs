/*
 * Spins a ring of bonus item tables around an ellipse and stops on one of them. initialize builds
 * or refills one table per list entry and spreads them at even angles from a random start. Update
 * moves each child along the ellipse, raises the depth of items near depthTopAng, and plays a
 * sound when the front item changes. After stopRoll, speed decays each frame until it falls within
 * stopMinSpeed of zero; then the deepest table zooms and its data goes to the callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SS_BonusItemRoll : MonoBehaviour {

	[SerializeField]	private SS_BonusItemTable itemTablePrefab;
	[SerializeField]	private float width;
	[SerializeField]	private float height;
	[SerializeField] 	private float speed = 1;
	[Range(0, 360)]		[SerializeField]	private int depthTopAng = 270;
	private float originalSpeed;
	private float[] childAngs;
	private SS_BonusItemTable[] itemTables;
	private bool initialized = false;
	private bool stoped = false;
	private float stopFunc;
	private bool rollFinish = false;
	private int currentCenter;
	private System.Action<BonusItemData> stopCallBack;

	private float stopMinSpeed = 5f;



	public void initialize(List<BonusItemData> list){

		if (!initialized) {
			originalSpeed = speed;
			// Tables are created only on the first call; later calls reuse them, so the list must
			// hold at least as many entries as there are tables.
			itemTables = new SS_BonusItemTable[list.Count];
			for (int i = 0; i < list.Count; i++) {
				GameObject g = NGUITools.AddChild (gameObject, itemTablePrefab.gameObject);
				itemTables [i] = g.GetComponent<SS_BonusItemTable>();
				itemTables [i].initialize (list [i]);
			}
		} else {
			speed = originalSpeed;
			stoped = false;
			rollFinish = false;

			foreach (SS_BonusItemTable t in itemTables) {
				t.transform.localScale = Vector3.one;
			}

			for(int i = 0; i < itemTables.Length; i++){
				itemTables [i].initialize (list [i]);
			}
		}

		// Angles are sized by child count, not list length, and itemTables is indexed with the
		// same i, so this relies on the children matching the tables one to one.
		childAngs = new float[transform.childCount];
		// With 8 items the step is 45 degrees, so a start of 300 gives 300, 345, 30, 75 and so on.
		float oneAng = 360f / childAngs.Length;

		// ランダムな角度からスタートする
		float ang = UnityEngine.Random.Range (0f, 360f);
		for (int i = 0; i < childAngs.Length; i++) {
			childAngs [i] = ang;
			itemTables [i].setDepth ( i * 5);
			ang += oneAng;
			if (ang >= 360) ang -= 360;
		}

		initialized = true;
	}
	
	// Update is called once per frame
	private void Update () {
		if (!initialized) return;
		if (rollFinish) return;

		if(stoped){
			speed *= stopFunc;

			// Speed is multiplied by a factor below one each frame, so it approaches zero from
			// either sign; with factor 0.95, a speed of 100 takes about 59 frames to reach 5.
			if (stopMinSpeed >= speed && speed >= 0 ||
			    -stopMinSpeed <= speed && speed <= 0) {
				rollFinish = true;
				getItemZoom ();
			}
		}

		for (int i = 0; i < childAngs.Length; i++) {
			Transform child = transform.GetChild (i);
			float angRad = Mathf.Deg2Rad * childAngs [i];
			child.localPosition = new Vector3 (Mathf.Cos (angRad) * width, Mathf.Sin (angRad) * height);

			// Position is set from the angle before the angle advances, and the new angle is then
			// wrapped back into the 0 to 360 range.
			childAngs [i] += speed * Time.deltaTime;
			if (childAngs [i] >= 360) childAngs [i] -= 360;
			else if (childAngs [i] < 0) childAngs [i] += 360;
		}

		// 中心を前面に出す
		int centerIndex = findCenterIndex();
		for(int i = 0; i < childAngs.Length; i++){
			// depthAng measures how far the angle is from the point opposite depthTopAng. With top
			// 270, an item at 270 gives |0-180| = 180 and one at 90 gives 0, so items near the top
			// draw highest, and the front item is scaled by 10 instead of 3.
			int depthAng = Mathf.Abs( (int)childAngs [i] );

			depthAng = Mathf.Abs (depthAng - depthTopAng);
			depthAng = Mathf.Abs (depthAng - 180);

			if (centerIndex != i)
				itemTables [i].setDepth (depthAng * 3);
			else {
				itemTables [i].setDepth ( depthAng * 10);
			}
		}

		// 中心が変わったらSE
		if (centerIndex != currentCenter) {
			Singleton<AudioManager>.Instance.playSE(SE_TAG.BONUS_ROULETTE);
			currentCenter = centerIndex;
		}

	}

	private int findCenterIndex(){
		float min = float.MaxValue;
		int index = 1;
		for (int i = 0; i < childAngs.Length; i++) {
			// The difference is not wrapped around 360, so nearness is judged on the plain 0 to
			// 360 scale.
			float subAng = Mathf.Abs (depthTopAng - childAngs [i]);
			if (subAng < min) {
				min = subAng;
				index = i;
			}
		}
		return index;
	}

	private void getItemZoom(){
		int maxDepth = 0;
		// Picks the table with the highest base depth, which after Update is the front item. The
		// position tween runs from its own position to the same spot, so only the scale tween
		// changes it visibly.
		int index = 1;

		for(int i = 0; i < itemTables.Length; i++){
			int depth = itemTables [i].getDepth ();
			if (depth > maxDepth) {
				maxDepth = depth;
				index = i;
			}
		}
			
		SS_BonusItemTable t = itemTables [index];
		t.startTweenAnime (t.transform.localPosition);

		stopCallBack.Invoke (t.getItemData ());
	}

	public void stopRoll(System.Action<BonusItemData> stopCallBack){
		if (stoped || rollFinish) return;
		this.stopCallBack = stopCallBack;
		stoped = true;
		// The decay factor is random between 0.9 and 0.99, so the stopping point varies; further
		// calls before the roll finishes are ignored.
		stopFunc = UnityEngine.Random.Range (0.9f, 0.99f);
	}

}
