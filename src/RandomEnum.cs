using System;

/// <summary>
/// 列挙値をランダムに選ぶ
/// </summary>
public static class RandomEnum {

	/// <summary>
	/// Every declared member, None included, is equally likely.
	/// </summary>
	public static T Random<T>(){
		Array values = Enum.GetValues(typeof(T));
		return (T)values.GetValue(UnityEngine.Random.Range(0, values.Length));
	}
}
