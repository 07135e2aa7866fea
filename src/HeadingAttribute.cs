using UnityEngine;

/// <summary>
/// インスペクタに表示する見出し
/// </summary>
public class HeadingAttribute : PropertyAttribute {
	public readonly string heading;

	public HeadingAttribute(string heading){
		this.heading = heading;
	}
}
