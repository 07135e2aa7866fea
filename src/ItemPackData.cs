/*
 * One item-shop row: num of one special item sold for a coin price, with its discount, description
 * and icon prefab.
 */
using UnityEngine;

/// <summary>
/// アイテムショップのパック1件
/// </summary>
[System.Serializable]
public class ItemPackData {
	[Label("パック")]
	public PurchaseItemPackEnum pack;
	[Label("アイテム")]
	public SpecialItemEnum item;
	[Label("個数")]
	public int num;
	[Label("価格(コイン)")]
	public int price;
	[Label("割引率(%)")]
	public int discount;
	[Label("説明")]
	public string description;
	[Label("アイコン")]
	public UIWidget itemIconPrefab;
}
