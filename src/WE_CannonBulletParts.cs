/*
 * Explosion fragment that stays hidden and harmless until bomb is called. After the delay it
 * spawns the hit effect, turns its box collider on for one frame so trigger hits can land, and
 * destroys itself.
 */
using UnityEngine;
using System.Collections;

public class WE_CannonBulletParts : WE_IBullet
{
    protected override void Awake()
    {
        base.Awake();
        //表示を消しておく
        foreach (Transform obj in transform)
        {
            // Each child is hidden at spawn.
            obj.gameObject.SetActive(false);
        }
    }
    //初期化時に呼ぶ
    public override void init(WE_IWeapon parentWepaon)
    {
    }

    //爆発
    public void bomb(float delayTime)
    {
        StartCoroutine(hitOneFrame(delayTime));
    }


    IEnumerator hitOneFrame(float delay)
    {
        yield return new WaitForSeconds(delay);
        GameObject effect = Instantiate(hitEffectPrefab, transform.position, transform.rotation) as GameObject;
        effect.transform.parent = this.transform.parent;

        GetComponent<BoxCollider2D>().enabled = true;

        // Waits one frame so trigger callbacks fire while the collider is enabled.
        yield return 0;//１F待つ
        GetComponent<BoxCollider2D>().enabled = false;
        Destroy(gameObject);
    }

    protected override void hitToNest(BB_NestDamageSender hitNest)
    {
        base.hitToNest(hitNest);
        // Zeroing attack after the first hit makes later overlaps in that frame deal no damage.
        atk = 0;
    }

    protected override void hitToWeapon(WE_IWeapon hitWeapon)
    {
        base.hitToWeapon(hitWeapon);
        atk = 0;
    }

}
