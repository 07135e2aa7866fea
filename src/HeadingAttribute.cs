/*
 * Attribute that gives a serialized field an inspector heading, as on CoinPurchaseManager's packs.
 */
using UnityEngine;

/// <summary>
/// インスペクタに表示する見出し
/// </summary>
public class HeadingAttribute : PropertyAttribute {
	public HeadingAttribute(string heading){
	}
}
