/*
 * Targeting helpers for 2D battle. FindTarget lists tagged objects or overlapping bullets, sorted
 * nearest first through Compare, and optionally narrowed to a fan. compReflectLaser raycasts a
 * laser that bounces off barrier weapons until it hits another collider, runs out of range or
 * reaches its point limit. It returns the path as a ReflectResult.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BB_Util {
	public class FindTarget {

		//指定タグのオブジェクトを近い順に並べて返す
		public static List<GameObject> findNearObject( string targetTag , Vector3 currentPos ) {
			
			//指定したタグのオブジェクト群を取得
			GameObject[] objects = GameObject.FindGameObjectsWithTag( targetTag );
			if ( objects == null || objects.Length == 0 ) {
				return null;
			}

			//リストに変換して距離順に並び替える
			List<GameObject> find = new List<GameObject>( objects );
			// The comparer reads this static field, so it must be set before each Sort; positions
			// convert to Vector2, so only x and y count.
			Compare.centerPosition = currentPos;
			find.Sort( Compare.CompareGameObject );

			return find;
		}


		//扇形に範囲指定して探す
		public static List<GameObject> findFanNearObject( string targetTag , Vector3 currentPos
									, Vector2 direction , float searchAngle ) {

			//リストに変換して距離順に並び替える
			List<GameObject> find = new List<GameObject>();
			List<GameObject> sortList = findNearObject( targetTag , currentPos );
			// This call returns null when no object carries the tag, while an empty fan gives an
			// empty list.
			if ( sortList == null ) {
				return null;
			}

			//扇形に絞る
			foreach( GameObject obj in sortList ) {
				Vector3 dir = obj.transform.position - currentPos;
				// Vector3.Angle is unsigned, from 0 to 180 degrees, so searchAngle 45 keeps
				// targets within 45 degrees either side. The result stays sorted by distance.
				float angle = Vector3.Angle( direction , dir );
				if ( angle > -searchAngle && angle < searchAngle ) {
					find.Add( obj );
				}
			}
			
			return find;
		}


		//弾など弾道切り抜け用丸型
		public static List<GameObject> findCircleEreaBullet( string targetTag , Vector3 currentPos
												, float distance ) {
			int layerMask = 0;
			if ( targetTag == "PlayerBullet" ) {
				// Layer 13 is searched for PlayerBullet and layer 14 for any other tag; the
				// overlap is then filtered by tag and returns an empty list, not null, when
				// nothing is found.
				layerMask = 1 << 13;
			} else {
				layerMask = 1 << 14;
			}
			Collider2D[] hits = Physics2D.OverlapCircleAll( currentPos , distance , layerMask );
			List<GameObject> find = new List<GameObject>();
			//中に入った判定に絞る
			foreach ( Collider2D hit in hits ) {
				if ( hit.gameObject.tag == targetTag ) {
					find.Add( hit.gameObject );
				}
			}

			Compare.centerPosition = currentPos;
			find.Sort( Compare.CompareGameObject );

			return find;
		}

		//弾など弾道切り抜け用扇形
		public static List<GameObject> findFanEreaBullet( string targetTag , Vector3 currentPos
						, float distance , Vector2 direction , float searchAngle ) {
			//扇形に範囲指定して探す
			List<GameObject> find = new List<GameObject>();
			//リストに変換して距離順に並び替える
			List<GameObject> bullets = findCircleEreaBullet( targetTag , currentPos , distance );

			//扇形に絞る
			foreach( GameObject obj in bullets ) {
				Vector3 dir = obj.transform.position - currentPos;
				float rotation = Vector3.Angle( direction , dir );
				if ( rotation > -searchAngle && rotation < searchAngle ) {
					find.Add( obj );
				}
			}
			
			return find;
		}
	}


	public class Compare {
		public static Vector2 centerPosition;
		public static int CompareCollider2D( Collider2D c1 , Collider2D c2 ) {
			float c1Dis = Vector2.Distance( centerPosition, c1.transform.position);
			float c2Dis = Vector2.Distance( centerPosition , c2.transform.position);
		
			//中心からの距離で比較する
			if (c1Dis < c2Dis) {
				return -1;
			} else if (c1Dis > c2Dis) {
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// List.Sort is not stable, so objects at equal distance may come back in any order.
		/// </summary>
		public static int CompareGameObject( GameObject c1 , GameObject c2 ) {
			float c1Dis = Vector2.Distance( centerPosition , c1.transform.position );
			float c2Dis = Vector2.Distance( centerPosition , c2.transform.position );

			//中心からの距離で比較する
			if ( c1Dis < c2Dis ) {
				return -1;
			} else if ( c1Dis > c2Dis ) {
				return 1;
			}
			return 0;
		}
	}

	/// <summary>
	/// hitEnd is true only when the trace stopped on a non-barrier collider; refrectBarriers lists
	/// every barrier bounced off in order.
	/// </summary>
	public class ReflectResult {
		public bool hitEnd;
		public WE_IWeapon lastRefrectWeapon;
		public List<Vector2> reflectPoint;
		public List<WE_IWeapon> refrectBarriers;

		public ReflectResult( bool hit , WE_IWeapon weapon , List<Vector2> point , List<WE_IWeapon> barriers ) {
			hitEnd = hit;
			lastRefrectWeapon = weapon;
			reflectPoint = point;
			refrectBarriers = barriers;
		}
	}

	public class compReflectLaser {
		


		/// <summary>
		/// Only the first cast is limited to the opposing weapon layer: 12 for PlayerBullet, 11
		/// otherwise.
		/// </summary>
		public static ReflectResult compLaserFirstTargetThrough( Vector2 startPos , Vector2 direction , float rayLength , int reflectLimit , string myTag ) {

			int layerMask;
			if ( myTag == "PlayerBullet" ) {
				//自分とプレイヤー武器を通過
				layerMask = 1 << 12;
			} else {
				//自分と敵のレーザーを通過
				layerMask = 1 << 11;
			}

			List<Vector2> refrectPoint = new List<Vector2>();
			WE_IWeapon refrectWeapon = null;
			bool hitEnd = false;
			List<WE_IWeapon> refrectBarriers = new List<WE_IWeapon>();

			refrectPoint.Add( startPos );

			//反射回数が無限でない場合は、反射回数制限を見る
			while( true ) {
				//反射距離を捜索
				RaycastHit2D hit = Physics2D.Raycast( startPos , direction , rayLength , layerMask );
				// After the first cast, both weapon layers are searched.
				layerMask = ( 1 << 11 ) | ( 1 << 12 );	//バリアで反射判定が取らないようにするためにそもそも見えない

				//レイが当たった場合は、タグを取得
				if ( hit ) {
					//ヒットした場所を登録
					refrectPoint.Add( hit.point );

					WE_IWeapon weapon = null;
					string tag = hit.collider.gameObject.tag;
					if ( tag == "PlayerWeapon" || tag == "EnemyWeapon" ) {
						//ひよこの武器のとき
						WE_IWeapon testHit = hit.collider.GetComponent<WE_IWeapon>();
						if ( testHit != null ) {
							switch ( testHit.type ) {
								case WeaponTypeEnum.Barrier_A:
								case WeaponTypeEnum.Barrier_B:
								case WeaponTypeEnum.Barrier_C:
									weapon = testHit;
									refrectBarriers.Add( testHit );
									break;
							}
						}
					}

					//バリアの時は反射する
					if ( weapon != null ) {
						//衝突地点から反射ベクトル上に算出
						startPos = hit.point + ( hit.normal * 0.1f );
						// hit.fraction is the 0 to 1 share of the ray's length, so the range left
						// loses the distance travelled.
						rayLength -= hit.fraction * rayLength;
						direction = Vector3.Reflect( direction , hit.normal );
						refrectWeapon = weapon;
					} else {
						//ヒットした時点で終了
						hitEnd = true;
						break;
					}
				} else {
					//何にも当たらなかった時は射程の終わりを追加
					refrectPoint.Add( startPos + (direction.normalized*rayLength ));
					break;
				}

				//反射回数が無限でない場合は、ループ回数を見る
				if ( reflectLimit > 0 ) {
					// The limit counts points including the start: with reflectLimit 3, the start
					// and two bounces make 3, then the end point is added and the loop stops. Zero
					// or less means no limit.
					if ( refrectPoint.Count >= reflectLimit ) {
						refrectPoint.Add( startPos + ( direction.normalized * rayLength ) );
						break;
					}
				}
			}//while

			//最後の地点が取れてない時(バリアが最後の時)は射程の終わりを追加
			if ( refrectPoint.Count == 1 ) {
				refrectPoint.Add( startPos + ( direction.normalized * rayLength ) );
			}

			return new ReflectResult( hitEnd , refrectWeapon , refrectPoint , refrectBarriers );
		}



		/// <summary>
		/// This is the same trace as compLaserFirstTargetThrough, but every cast, including the
		/// first, searches both weapon layers.
		/// </summary>
		public static ReflectResult compLaser( Vector2 startPos , Vector2 direction , float rayLength , int reflectLimit ) {

			//武器のレイヤーのみ判定する
			int layerMask = ( 1 << 11 ) | ( 1 << 12 );

			List<Vector2> refrectPoint = new List<Vector2>();
			WE_IWeapon refrectWeapon = null;
			bool hitEnd = false;
			List<WE_IWeapon> refrectBarriers = new List<WE_IWeapon>();

			refrectPoint.Add( startPos );

			//反射回数が無限でない場合は、反射回数制限を見る
			while ( true ) {
				//反射距離を捜索
				RaycastHit2D hit = Physics2D.Raycast( startPos , direction , rayLength , layerMask );

				//レイが当たった場合は、タグを取得
				if ( hit ) {
					//ヒットした場所を登録
					refrectPoint.Add( hit.point );

					WE_IWeapon weapon = null;
					string tag = hit.collider.gameObject.tag;
					if ( tag == "PlayerWeapon" || tag == "EnemyWeapon" ) {
						//ひよこの武器のとき
						WE_IWeapon testHit = hit.collider.GetComponent<WE_IWeapon>();
						if ( testHit != null ) {
							switch ( testHit.type ) {
								case WeaponTypeEnum.Barrier_A:
								case WeaponTypeEnum.Barrier_B:
								case WeaponTypeEnum.Barrier_C:
									weapon = testHit;
									refrectBarriers.Add( testHit );
									break;
							}
						}
					}

					//バリアの時は反射する
					if ( weapon != null ) {
						//衝突地点から反射ベクトル上に算出
						startPos = hit.point + ( hit.normal * 0.1f );
						// For example, a range of 10 hit at fraction 0.3 leaves 7.
						rayLength -= hit.fraction * rayLength;
						direction = Vector3.Reflect( direction , hit.normal );
						refrectWeapon = weapon;
					} else {
						//ヒットした時点で終了
						hitEnd = true;
						break;
					}
				} else {
					//何にも当たらなかった時は射程の終わりを追加
					refrectPoint.Add( startPos + ( direction.normalized * rayLength ) );
					break;
				}

				//反射回数が無限でない場合は、ループ回数を見る
				if ( reflectLimit > 0 ) {
					if ( refrectPoint.Count >= reflectLimit ) {
						refrectPoint.Add( startPos + ( direction.normalized * rayLength ) );
						break;
					}
				}
			}//while

			//最後の地点が取れてない時(バリアが最後の時)は射程の終わりを追加
			if ( refrectPoint.Count == 1 ) {
				refrectPoint.Add( startPos + ( direction.normalized * rayLength ) );
			}

			return new ReflectResult( hitEnd , refrectWeapon , refrectPoint , refrectBarriers );
		}
	}
}
