/*
 * Places this object as a trigger strip just outside one edge of the main camera's view, picked by
 * ereaType and pushed out by margine. Player or enemy bullets that enter it are broken when their
 * weapon type is in checkTargets.
 */
using UnityEngine;
using System.Collections.Generic;

public class BB_EreaChecker : MonoBehaviour {

	public EreaTypeEnum ereaType;
	public float margine;
	public List<WeaponTypeEnum> checkTargets;

	public float coliderSize = 0.3f;

	void Awake(){
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		if(sprite != null){
			sprite.enabled = false;
		}
		// Scale is reset to one so that box.size, computed in world units below, is also the
		// collider's world size.
		transform.localScale = Vector3.one;
		BoxCollider2D box = GetComponent<BoxCollider2D>();
		Vector3 leftPosition = Camera.main.ViewportToWorldPoint(new Vector3(0,0.5f,0)) + new Vector3(-margine,0,0);
		Vector3 rightPosition = Camera.main.ViewportToWorldPoint(new Vector3(1,0.5f,0)) + new Vector3(margine,0,0);
		Vector3 bottomPosition = Camera.main.ViewportToWorldPoint(new Vector3(0.5f,0,0)) + new Vector3(0,-margine,0);
		Vector3 topPosition = Camera.main.ViewportToWorldPoint(new Vector3(0.5f,1,0)) + new Vector3(0,margine,0);
		switch(ereaType){
		case EreaTypeEnum.Left:
			transform.position = leftPosition;
			// Strips are coliderSize*2 thick, and their length includes margine at both ends; e.g.
			// a view 10 units tall with margine 0.5 gives a left strip of size (0.6, 11) centred
			// 0.5 left of the edge.
			box.size = new Vector2(coliderSize*2,topPosition.y-bottomPosition.y);
			break;
		case EreaTypeEnum.Right:
			transform.position = rightPosition;
			box.size = new Vector2(coliderSize*2,topPosition.y-bottomPosition.y);
			break;
		case EreaTypeEnum.Bottom:
			transform.position = bottomPosition;
			box.size = new Vector2(rightPosition.x-leftPosition.x,coliderSize*2);
			break;
		case EreaTypeEnum.Top:
			transform.position = topPosition;
			box.size = new Vector2(rightPosition.x-leftPosition.x,coliderSize*2);
			break;
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		string tag = col.gameObject.tag;
		if(tag == "PlayerBullet" || tag == "EnemyBullet"){
			WE_IBullet bullet = col.gameObject.GetComponent<WE_IBullet>();
			foreach(WeaponTypeEnum target in checkTargets){
				if(target == bullet.weaponType){
					bullet.broken(false);
					return;
				}
			}
		}
	}
}
