/*
 * A thunder weapon that picks its bullet prefab per shot by type, firing the normal bullet, a
 * bullet that stays at the tip, or both.
 */
using UnityEngine;

public class WE_ThunderWeapon : WE_IWeapon 
{

    [Heading("サンダー設定 設定")]
    [SerializeField] string __hoge;
    [Label("先端にとどまる弾プレハブ")]
    [SerializeField] GameObject thunderWaitBulletPrefab;
    GameObject defaultBulletPrefab;

    public override void init(string weaponTag, BB_INestControl ctrl)
    {
        base.init(weaponTag, ctrl);
        // The inspector bullet is saved here because fire overwrites bulletPrefab on each shot.
        defaultBulletPrefab = bulletPrefab;
    }

    protected override GameObject fire(bool effectOn, bool seOn, bool motion = true)
    {
        // Attack is reset to 1 before every shot.
        atk = 1.0f;
        if (type == WeaponTypeEnum.Thunder_A || type == WeaponTypeEnum.Thunder_C)
        {
            bulletPrefab = defaultBulletPrefab;
            base.fire();
        }

        if (thunderWaitBulletPrefab != null && type == WeaponTypeEnum.Thunder_B || type == WeaponTypeEnum.Thunder_C)
        {
            bulletPrefab = thunderWaitBulletPrefab;
            base.fire();
        }
        
        return null;
    }
}
