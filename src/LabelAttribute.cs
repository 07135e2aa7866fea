using UnityEngine;

/// <summary>
/// インスペクタに表示する項目名
/// </summary>
public class LabelAttribute : PropertyAttribute {
	public LabelAttribute(string label){
	}
}
