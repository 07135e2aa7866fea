/*
 * Candy projectile that homes on a nest like its base and shows a randomly picked sprite. It
 * passes through other bullets and only damages parasol-type weapons, breaking when it does.
 * Parasol blocks by the player's weapon and nest kills count toward challenges.
 */
using UnityEngine;

public class WE_CandyBullet : WE_HomingBulletBase
{

    [SerializeField]
    [Heading("キャンディー設定")]
    string ___hoge;

    [Label("ランダムスプライト")]
    [SerializeField]
    Sprite[] randomSprites;

    //初期化時に呼ぶ
    public override void init(WE_IWeapon parentWepaon)
    {
        // Runs first so the random sprite below replaces any level sprite the base init assigned.
        base.init(parentWepaon);

        // Random.Range with ints excludes the upper bound, so three sprites give index 0, 1 or 2.
        GetComponent<SpriteRenderer>().sprite
            = randomSprites[Random.Range(0, randomSprites.Length)];
    }


    /// <summary>
    /// Empty override: contact with other bullets neither damages nor breaks the candy.
    /// </summary>
    protected override void hitToBullet(WE_IBullet hitBullet)
    {

    }

    protected override void hitToWeapon(WE_IWeapon hitWeapon)
    {
        // Weapons of any other type are passed through with no damage and no break.
        if (hitWeapon.type == WeaponTypeEnum.Parasol_A
            || hitWeapon.type == WeaponTypeEnum.Parasol_B
            || hitWeapon.type == WeaponTypeEnum.Parasol_C)
        {
            hitWeapon.damaged(atk, weaponType);
            broken();

            if (hitWeapon.tag == "PlayerWeapon")
            {
                ChallengeManager.Instance.countUp(ChallengeIDEnum.Parasol);
            }
        }
    }

    protected override void hitToNest(BB_NestDamageSender hitNest)
    {
        // HP is read before the base applies damage, so only the hit that takes it from above zero
        // to zero or below counts.
        float beforeHp = hitNest.control.HP;
        base.hitToNest(hitNest);
        if (hitNest.control.tag == "EnemyControl")
        {
            //HPを減らし、0になった
            if (beforeHp > 0 && hitNest.control.HP <= 0)
            {
                ChallengeManager.Instance.countUp(ChallengeIDEnum.Candy);
            }
        }
    }
}
