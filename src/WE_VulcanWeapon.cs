/*
 * A burst weapon: each fire starts syncNum side-by-side coroutines. Each coroutine shoots fireNum
 * bullets from a fixed point, fireDelayTime seconds apart.
 */
using UnityEngine;
using System.Collections;

public class WE_VulcanWeapon : WE_IWeapon 
{

    [Heading("連射 設定"), SerializeField] string __hoge;
    [SerializeField, Label("連射回数")] int fireNum = 5;
    [SerializeField, Label("連射間隔sec")] float fireDelayTime = 0.02f;
    [SerializeField, Label("並行発射数")] int syncNum = 1;
    [SerializeField, Label("並行発射数")] float syncDistance = 0.2f;

    protected override GameObject fire(bool effectOn = true, bool seOn = true, bool motion = true)
    {
        Vector3 startPos = transform.position + transform.up * shotPosAdd;
        for (int i = 0; i < syncNum; i++)
        {
            // Lanes are centred on the muzzle, e.g. syncNum 3 gives offsets of -1, 0 and 1 times
            // syncDistance.
            StartCoroutine(rapidFire(startPos + (i - (syncNum - 1) * 0.5f) * transform.right * syncDistance));
        }

        return null;
    }

    IEnumerator rapidFire(Vector3 pos)
    {
        stopFireTime = true;
        playShotMotion();
        if(shotEffectPrefab != null)
        {
            GameObject effect = Instantiate(shotEffectPrefab, pos, transform.rotation) as GameObject;
            effect.transform.parent = transform.parent;
        }
        for(int i = 0; i < fireNum; ++i)
        {
            // The effect and motion play once per lane above, so each bullet only plays its sound.
            GameObject bullet = base.fire(false, true, false);
            // A null bullet ends the burst before stopFireTime is cleared.
            if(bullet == null) yield break;

            bullet.transform.position = pos;

            yield return new WaitForSeconds(fireDelayTime);
        }

        stopFireTime = false;
    }
}
