using UnityEngine;

/// <summary>
/// 計算の補助
/// </summary>
public static class MathMy {

	/// <summary>
	/// fromからtoへ向かう方向の角度（ラジアン、x軸から反時計回り、-π～π）
	/// </summary>
	public static float AngleVecToVecRad(Vector3 from, Vector3 to){
		return (float)System.Math.Atan2(to.y - from.y, to.x - from.x);
	}

	/// <summary>
	/// fromからtoへ向かう方向の角度（度、-180～180）
	/// </summary>
	public static float AngleVecToVecDeg(Vector3 from, Vector3 to){
		return AngleVecToVecRad(from, to) / Mathf.Deg2Rad;
	}

	/// <summary>
	/// 小数点以下digits桁より下を切り捨てる。1.239f, 2 gives 1.23.
	/// </summary>
	public static float ToRoundDown(float value, int digits){
		float p = Mathf.Pow(10f, digits);
		return (float)System.Math.Floor(value * p) / p;
	}
}
