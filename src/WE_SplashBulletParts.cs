/*
 * One fragment of a splash bullet. It damages weapons on contact and deactivates itself instead of
 * being destroyed, which its parent watches for.
 */
using UnityEngine;

public class WE_SplashBulletParts : WE_IBullet
{
    public float rollingSpeed;

    protected override void Update()
    {
        base.Update();
    }

    public override void broken(bool onEffect)
    {
        // The onEffect flag is ignored here; deactivating is what the parent's Update counts.
        gameObject.SetActive(false);
    }

    protected override void hitToBullet(WE_IBullet hitBullet) {}

    protected override void hitToWeapon(WE_IWeapon hitWeapon)
    {
        // Parasol weapons take damage from fragments of either side.
        if (hitWeapon.type == WeaponTypeEnum.Parasol_A ||
            hitWeapon.type == WeaponTypeEnum.Parasol_B ||
            hitWeapon.type == WeaponTypeEnum.Parasol_C)
        {
            // パラソルによるダメージ
            hitWeapon.damaged(atk, weaponType);
            broken(true);

            //////////------------challenge
            if (hitWeapon.tag == "PlayerWeapon")
            {
                ChallengeManager.Instance.countUp(ChallengeIDEnum.Parasol);
            }
        }
        else if ((hitWeapon.tag == "EnemyWeapon" && this.tag == "PlayerBullet") ||
                 (hitWeapon.tag == "PlayerWeapon" && this.tag == "EnemyBullet"))
        {
            hitWeapon.damaged(atk, weaponType);
            broken(true);
        }
    }

    protected override void hitToNest(BB_NestDamageSender hitNest) {}

}
