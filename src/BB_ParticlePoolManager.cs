/*
 * Parks finished particle effects in one static list so they can be reused. registParticle strips
 * the clone suffix, hides the effect and parents it under the manager. recycleParticle takes the
 * first parked effect with a matching name, reactivates and plays it and its children, and
 * detaches it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// パーティクルの再利用をするクラス
/// </summary>
public class BB_ParticlePoolManager : MonoBehaviour {
	private static GameObject instance;	//静的からの参照用
	private static List<BB_ParticleRecycle> disablePartileList = new List<BB_ParticleRecycle>();

	void Awake() {
		// registParticle parents effects under this object, so a manager must have woken before
		// any effect is registered.
		instance = gameObject;
	}

	public static void registParticle( BB_ParticleRecycle particle ) {
		//クロンを削除
		particle.name = particle.name.Replace( "(Clone)" , string.Empty );
		particle.gameObject.SetActive( false );
		particle.transform.parent = instance.transform;	//親子関係変更
		disablePartileList.Add( particle );
	}

	public static BB_ParticleRecycle recycleParticle( string particleName ) {
		int index = -1;
		for ( int i = 0; i < disablePartileList.Count; i++ ) {
			if ( disablePartileList[i] == null ) {
				continue;
			}

			//指定した名前と一致する
			if ( disablePartileList[i].name == particleName ) {
				index = i;
				break;
			}
		}

		//見つからなかった
		if ( index == -1 ) {
			// On null, the caller has to create the effect itself.
			return null;
		}

		BB_ParticleRecycle particle = disablePartileList[index];

		particle.gameObject.SetActive( true );

		//全部playしとく
		allChildActivePlay( particle.transform );

		//リスト内から削除
		disablePartileList[index] = null;
		disablePartileList.RemoveAt( index );
		particle.transform.parent = null;	//親子関係変更

		return particle;
	}

	private static void allChildActivePlay( Transform tf ) {
		tf.gameObject.SetActive( true );

		//パーティクルのPlay
		ParticleSystem ps = tf.GetComponent<ParticleSystem>();
		if ( ps != null ) {
			ps.Play();
		}

		//子を探す
		foreach ( Transform child in tf ) {
			allChildActivePlay( child );
		}
	}
}
