/*
 * Sits on the nest object and links it to the BB_INestControl set in initialize. Damage reported
 * here is forwarded to that controller, and touching another nest's trigger reports that nest to
 * the controller.
 */
using UnityEngine;

public class BB_NestDamageSender: MonoBehaviour {

    public BB_INestControl   control;

    public void setControler( BB_INestControl ctrl ){
        control = ctrl;
    }

    public void damaged( float damage ){
        control.damaged( damage );
    }

    void OnTriggerEnter2D(Collider2D col) {

        if( col == null ){
            return;
        }
        if( col.gameObject == null ){
            return;
        }

        if( col.tag == "EnemyNest" || col.tag == "PlayerNest" )
        {
            var s = col.gameObject.GetComponent<BB_NestDamageSender>();
            if( s != null )
            {
                control.hitNestToNest( s.control );
            }
        }
    }
}
