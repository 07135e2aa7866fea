using UnityEngine;

/// <summary>
/// インスペクタに表示する項目名
/// </summary>
public class LabelAttribute : PropertyAttribute {
	public readonly string label;

	public LabelAttribute(string label){
		this.label = label;
	}
}
