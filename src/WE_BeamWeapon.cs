/*
 * Beam weapon that replaces a single shot with one, two or three beams fanned out by type, and
 * holds its fire timer while a beam is alive.
 */
using UnityEngine;

public class WE_BeamWeapon: WE_IWeapon {

    GameObject  beamObj;
    GameObject  beamEffect;

    protected override GameObject fire(bool effectOn = true, bool seOn = true, bool motion = true){

        switch( type ){
        case WeaponTypeEnum.Beam_A   : createBeam(0);break;
        case WeaponTypeEnum.Beam_B   : createBeam(20); createBeam(-20); break;
        case WeaponTypeEnum.Beam_C   : createBeam(30); createBeam(0); createBeam(-30); break;
        }

        if( shotEffectPrefab != null )
        {
            var eob = Instantiate( shotEffectPrefab, transform.position + transform.up * shotPosAdd, transform.rotation) as GameObject;
            eob.transform.parent = transform;
            beamEffect = eob;
        }

        if( shotSE != SE_TAG.NONE ){
            Singleton<AudioManager>.Instance.playSE( this.shotSE );
        }
        playShotMotion();

        return null;
    }

    /// <summary>
    /// Each beam comes from the base fire with effect, sound and motion turned off. Only the last
    /// beam created is tracked in beamObj.
    /// </summary>
    private void createBeam( float ang ){

        var obj = base.fire( false, false, false );
        if( obj == null ){
            return;
        }

        obj.GetComponent<WE_BeamBullet>().setIrradiationAngle( ang );
        beamObj = obj;
        stopFireTime = true;
    }

    override protected void Update(){
        base.Update();

        // Unity's null check is also true once the beam object has been destroyed, so at that
        // point the muzzle effect is removed and stopFireTime goes back to false.
        if( beamObj == null )
        {
            GameObject.Destroy( beamEffect );
            beamEffect = null;
            stopFireTime = false;
        }
    }
}
