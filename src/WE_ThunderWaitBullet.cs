/*
 * A thunder bullet that stays attached to its weapon at shotPosAdd along the weapon's up axis. It
 * is destroyed as soon as that weapon is missing or inactive. It pulses and spins like the thunder
 * bullet and uses the same hit rules. After lifeTime seconds it shrinks 0.05 world units per frame
 * until the size goes below zero, then breaks without an effect.
 */
using UnityEngine;

public class WE_ThunderWaitBullet : WE_IBullet
{
    [SerializeField]
    [Heading("サンダー 設定")]
    private string __hoge;

    [SerializeField]
    private float lifeTime = 5f;
    private float lifeDeltaTime = 0f;
    [SerializeField]
    private GameObject spriteRoot;
    [SerializeField]
    private SpriteRenderer[] sprites;

    private float alpha = 0f;
    private float colorAdd = 0.1f;

    /// <summary>
    /// -1 marks unset values; startScale is recorded only on the first init, so a reused bullet
    /// keeps its original local scale there.
    /// </summary>
    private float startScale = -1f;
    private float lossyScale = -1f;
    private float currentScale = -1f;

    private Transform parentPos;
    /// <summary>
    /// Distance from the weapon's pivot along its up axis, read once in init.
    /// </summary>
    private float shotPosAdd;

    public override void init(WE_IWeapon parentWepaon)
    {
        base.init(parentWepaon);

        if (startScale == -1f)
        {
            startScale = transform.localScale.x;
        }
        // The shrink starts from the world size; lossyScale is the parents' scale.
        lossyScale = transform.lossyScale.x / transform.localScale.x;
        // For localScale 2 and world scale 4, lossyScale is 2 and currentScale starts at 4.
        currentScale = transform.lossyScale.x;

        parentPos = parentWepaon.transform;
        shotPosAdd = parentWepaon.shotPosAdd;
        // Resetting the timer lets a reused bullet live its full lifeTime again.
        lifeDeltaTime = 0f;
    }

    protected override void Update()
    {
        if (parentPos != null && parentPos.gameObject != null && parentPos.gameObject.activeSelf)
        {
            // The position is placed before base.Update runs, so that update sees the bullet
            // already on the weapon.
            transform.position = parentPos.position + (parentPos.up * shotPosAdd);
        }
        else
        {
            // Destroyed outright rather than broken, so no break effect plays when its weapon is
            // gone.
            Destroy(gameObject);
            return;
        }

        base.Update();

        spriteRoot.transform.Rotate(0, 0, 3);

        alpha += colorAdd;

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

        lifeDeltaTime += Time.deltaTime;
        // This check runs every frame after lifeTime, so the shrink goes on until the bullet
        // breaks.
        if (lifeDeltaTime >= lifeTime)
        {
            currentScale -= 0.05f;
            if (currentScale < 0f)
            {
                broken(false);
            }
            else
            {
                // Dividing by the parents' factor turns world size into local scale: 3.95 / 2
                // gives a local scale of 1.975.
                transform.localScale = new Vector3(currentScale / lossyScale, currentScale / lossyScale);
            }
        }
    }

    protected override void hitToBullet(WE_IBullet hitBullet)
    {
        if (hitBullet.weaponType == WeaponTypeEnum.Thunder_A ||
            hitBullet.weaponType == WeaponTypeEnum.Thunder_B ||
            hitBullet.weaponType == WeaponTypeEnum.Thunder_C)
        {
            // Two thunder bullets cancel each other out.
            hitBullet.broken(true);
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
            // Maximum damage is left to the other bullet's own HP handling to break it.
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
