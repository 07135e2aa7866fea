using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Class name : ES_StatusPointIcons
/// Summary    : Equip Status Scene : 能力ポイント表示クラス
/// </summary>
public class ES_StatusPointIcons : MonoBehaviour {

	///<summary>
	///  装備の表示するポイントを格納
	///</summary>
	List<GameObject> 
	icons;

	/// <summary>
	/// セットポイント.
	/// </summary>
	/// <param name="point">ポイント.</param>
	public void setPoint( int point )
	{

		///<summary>
		///  iconのリストが未作成だったら,
		///  ポイントのGameObjectを取得してリストに格納
		///</summary>
		if (icons == null) {
			// The icon list is built lazily on the first call, so children added after that are
			// never picked up.
			icons = new List<GameObject >();
			foreach (Transform child in transform)
				icons.Add(child.gameObject);
			///<summary>
			///  格納する際に,表示される位置で並び替え
			///</summary>
			icons.Sort (
				delegate(GameObject g1, GameObject g2){
					// Icons are ordered left to right by world x, so point N lights the N leftmost
					// icons whatever their order in the hierarchy.
					float f1 = g1.transform.position.x;
					float f2 = g2.transform.position.x;
					if (f1 < f2) {
						return -1;
					} else if (f1 > f2) {
						return 1;
					}
					return 0;
		});
		}
		
			
		///<summary>
		///  ポイントによる表示切替
		///</summary>
		for (int i = 0; i < icons.Count; i++) {
			GameObject go = icons [i];
			// Icon i is lit when i < point; a point of 0 or less hides all of them, and a point
			// above the icon count lights all of them.
			if (i > point - 1) {
				// Each icon needs at least one child, the lit mark, or GetChild(0) throws.
				go.transform.GetChild (0).gameObject.SetActive (false);
			} else {
				go.transform.GetChild (0).gameObject.SetActive (true);
			}
		}
	}

}
