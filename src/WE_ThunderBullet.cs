/*
 * A thunder bullet that spins its sprites and pulses their alpha every frame. On contact it
 * cancels other thunder bullets, breaks Breakable bullets, and drains HPDamage bullets. Each such
 * hit on an enemy bullet counts toward the Thunder challenge. It ignores weapons and nests.
 */
using UnityEngine;

public class WE_ThunderBullet : WE_IBullet
{
    [SerializeField]
    [Heading("サンダー 設定")]
    private string __hoge;

    [SerializeField]
    private GameObject spriteRoot;
    [SerializeField]
    private SpriteRenderer[] sprites;

    private float alpha = 0f;
    /// <summary>
    /// Alpha moves 0.1 per frame and reverses at 0 and 1, so one pulse cycle takes about 20 frames.
    /// </summary>
    private float colorAdd = 0.1f;

    public override void init(WE_IWeapon parentWepaon)
    {
        base.init(parentWepaon);
    }

    protected override void Update()
    {
        base.Update();

        // The turn is 3 degrees per frame, not per second, so the spin speed follows the frame
        // rate.
        spriteRoot.transform.Rotate(0, 0, 3);

        alpha += colorAdd;

        // Float sums may overshoot past 1, so alpha is clamped before the direction flips.
        if (alpha >= 1f)
        {
            alpha = 1f;
            colorAdd = -colorAdd;
        }
        else if (alpha <= 0f)
        {
            alpha = 0f;
            colorAdd = -colorAdd;
        }

        foreach (SpriteRenderer spr in sprites)
        {
            Color color = spr.color;
            color.a = alpha;
            spr.color = color;
        }
    }

    protected override void hitToBullet(WE_IBullet hitBullet)
    {
        // Two thunder bullets cancel each other; Breakable bullets break without harming this one;
        // HPDamage bullets are given maximum damage so they break through their own HP handling.
        if (hitBullet.weaponType == WeaponTypeEnum.Thunder_A ||
            hitBullet.weaponType == WeaponTypeEnum.Thunder_B ||
            hitBullet.weaponType == WeaponTypeEnum.Thunder_C)
        {
            hitBullet.broken(true);
            // Both bullets break, whichever side they belong to.
            broken(true);

            //////////------------challenge
            if (hitBullet.tag == "EnemyBullet")
            {
                ChallengeManager.Instance.countUp(ChallengeIDEnum.Thunder);
            }
        }
        else if (hitBullet.bulletType == BulletTypeEnum.Breakable)
        {
            // Only the other bullet breaks; this one keeps going.
            hitBullet.broken(true);

            //////////------------challenge
            if (hitBullet.tag == "EnemyBullet")
            {
                ChallengeManager.Instance.countUp(ChallengeIDEnum.Thunder);
            }
        }
        else if (hitBullet.bulletType == BulletTypeEnum.HPDamage)
        {
            // The challenge is counted after the damage call, whether or not that damage breaks
            // the bullet.
            hitBullet.damaged(float.MaxValue);

            //////////------------challenge
            if (hitBullet.tag == "EnemyBullet")
            {
                ChallengeManager.Instance.countUp(ChallengeIDEnum.Thunder);
            }
        }
    }

    protected override void hitToNest(BB_NestDamageSender hitNest)
    {
        // do nothing
    }

    protected override void hitToWeapon(WE_IWeapon hitWeapon)
    {
        // do nothing
    }
}
