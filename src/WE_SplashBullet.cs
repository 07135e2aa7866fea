/*
 * A homing bullet whose child transforms are WE_SplashBulletParts. init re-enables and initialises
 * every child and passes rollingSpeed on to each one. The parent ignores all hits. Its Update
 * breaks it once every child has deactivated itself.
 */
using UnityEngine;
using System.Collections.Generic;
using BB_Util;

public class WE_SplashBullet : WE_HomingBulletBase
{
    [SerializeField]
    [Heading("スプラッシュ設定")]
    private string ___hoge;

    [Label("回転速度")]
    [SerializeField]
    private float rollingSpeed;

    public override void init(WE_IWeapon parentWepaon)
    {
        base.init(parentWepaon);

        // The float upper bound makes this a float range, so the spin is anywhere in -20 to 20.
        rigidbody2D.angularVelocity = Random.Range(-20, 20f);

        foreach (Transform t in transform)
        {
            t.gameObject.SetActive(true);
            WE_SplashBulletParts bullet = t.GetComponent<WE_SplashBulletParts>();
            bullet.init(parentWepaon);
            bullet.rollingSpeed = rollingSpeed;
        }
    }

    protected override void findTarget()
    {
        homingTarget = null;
        // Any tag other than PlayerBullet aims at player weapons.
        string tagName = tag == "PlayerBullet" ? "EnemyWeapon" : "PlayerWeapon";
        List<GameObject> list = FindTarget.findNearObject(tagName, transform.position);

        if (list != null && list.Count > 0)
        {
            // The target is a random pick from the list, not the first entry.
            homingTarget = list[Random.Range(0, list.Count)].transform;
        }
    }

    protected override void Update()
    {
        base.Update();

        // One active child is enough to keep the parent alive this frame.
        foreach (Transform t in transform)
        {
            if (t.gameObject.activeSelf)
            {
                return;
            }
        }

        broken(true);
    }

    protected override void hitToBullet(WE_IBullet hitBullet) {}

    protected override void hitToWeapon(WE_IWeapon hitWeapon) {}

    protected override void hitToNest(BB_NestDamageSender hitNest) {}
}
