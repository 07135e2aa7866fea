/*
 * Freeze projectile that deals no damage while it pulses its sprites' alpha and spins. It freezes
 * weapons it touches, cancels out against thunder bullets, and breaks on reaching a nest.
 */
using UnityEngine;

public class WE_FreezeBullet : WE_IBullet
{

    [Heading("サンダー 設定")]
    [SerializeField]
    string __hoge;

    [Label("フリーズエフェクト")]
    [SerializeField]
    GameObject effectPrefab;


    [SerializeField]
    [Label("フリーズ時間")]
    float freezTime = 10;

    [SerializeField]
    GameObject spriteRoot;
    [SerializeField]
    SpriteRenderer[] sprites;
    float alpha;
    float colorAdd = 0.1f;

    //初期化時に呼ぶ
    public override void init(WE_IWeapon parentWepaon)
    {
        base.init(parentWepaon);
        // The base init copies the weapon's attack, so it is zeroed afterward.
        atk = 0;
    }

    protected override void Update()
    {
        base.Update();

        spriteRoot.transform.Rotate(0, 0, 3);
        // Alpha moves 0.1 per frame and reverses at 0 and 1, about 10 frames each way.
        alpha += colorAdd;
        if (alpha >= 1)
        {
            alpha = 1;
            colorAdd = -colorAdd;
        }
        else if (alpha <= 0)
        {
            alpha = 0;
            colorAdd = -colorAdd;
        }

        //色を変更
        foreach (var item in sprites)
        {
            Color col = item.color;
            col.a = alpha;
            item.color = col;

        }

    }
    protected override void hitToBullet(WE_IBullet hitBullet)
    {

        // Only thunder bullets react; the base rules are skipped, so all other bullets pass
        // through.
        if (hitBullet.weaponType == WeaponTypeEnum.Thunder_A
            || hitBullet.weaponType == WeaponTypeEnum.Thunder_B
            || hitBullet.weaponType == WeaponTypeEnum.Thunder_C)
        {
            hitBullet.broken();
            broken();
        }

    }

    protected override void hitToNest(BB_NestDamageSender hitNest)
    {
        //塔で止まってしまうのを避ける
        broken();
    }

    protected override void hitToWeapon(WE_IWeapon hitWeapon)
    {
        // Repeated contact resets the freeze timer, but an effect is made only while the weapon
        // has none.
        hitWeapon.freezeTime = freezTime;
        if (hitWeapon.freezeEffect == null)
        {
            GameObject effect = Instantiate(effectPrefab) as GameObject;
            effect.transform.parent = hitWeapon.transform;
            // Places the effect above the weapon in its local space.
            effect.transform.localPosition = new Vector3(0, 0.7f, 0);
            hitWeapon.freezeEffect = effect;
        }
    }
}
