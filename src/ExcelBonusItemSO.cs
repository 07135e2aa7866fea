/*
 * Holds a serializable list of bonus item entries, each an item kind and a count, as a
 * ScriptableObject asset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class BonusItemData {
	[Label("アイテム")]
	public BonusItemEnum item;
	[Label("個数")]
	public int num;
}

public class ExcelBonusItemSO : ScriptableObject {

	public List<BonusItemData> list = new List<BonusItemData> ();

}
