/*
 * Bomber bullet variant that spins its bomb sprite every frame and, when a spark sprite is
 * assigned, blinks that spark on a fixed interval.
 */
using UnityEngine;
using System.Collections;

public class WE_CannonBullet : WE_BomberBullet
{
    [SerializeField]
    [Heading("爆弾絵 設定")]
    string ___hoge2;

    [SerializeField]
    [Label("爆弾 スプライト")]
    SpriteRenderer bombSprite;

    [Label("火花 スプライト")]
    [SerializeField]
    SpriteRenderer fireSprite;

    [SerializeField]
    [Label("回転速度")]
    float rollSpeed = 0.3f;

    [Label("火花 点滅速度")]
    [SerializeField]
    float fireFlashTime = 0.3f;

    //初期化時に呼ぶ
    public override void init(WE_IWeapon parentWepaon)
    {
        base.init(parentWepaon);
        if (fireSprite != null)
        {
            // The coroutine loops until the object goes away, since coroutines stop with their
            // MonoBehaviour.
            StartCoroutine(fireFlash());
        }
    }

    IEnumerator fireFlash()
    {
        while (true)
        {
            yield return new WaitForSeconds(fireFlashTime);
            if (this.gameObject == null)
            {
                yield break;
            }
            // Toggles visibility each interval, so with 0.3 the spark is on for 0.3 s and then off
            // for 0.3 s.
            fireSprite.enabled = !fireSprite.enabled;
        }
    }

    protected override void Update()
    {
        base.Update();

        // Degrees per frame, so spin speed follows frame rate.
        bombSprite.transform.Rotate(0,0,rollSpeed);
    }
}
