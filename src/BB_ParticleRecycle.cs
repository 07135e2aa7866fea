/*
 * Each frame, once no direct child is active, it hands itself to the pool, which hides it so
 * Update stops.
 */
using UnityEngine;

/// <summary>
/// エフェクト再生終了後にプールマネージャーへ帰すクラス
/// </summary>
public class BB_ParticleRecycle : MonoBehaviour {

	void Update () {
		
		//子にある全てのエフェクト再生終了を確認する
		//再生中のものがあるかチェック
		bool playing = false;
		foreach( Transform child in this.transform ){
			if ( child.gameObject.activeSelf ) {
				playing = true;
				break;
			}
		}

		//再生中でないならプールへ戻す
		if (!playing) {
			BB_ParticlePoolManager.registParticle( this );
		}
	}
}
