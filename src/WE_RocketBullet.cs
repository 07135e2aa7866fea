/*
 * Back-homing rocket whose visible sprite is on its first child, so after base init it points the
 * damage-flash renderer there.
 */
using UnityEngine;

public class WE_RocketBullet : WE_HomingBackBulletBase
{

    //初期化時に呼ぶ
    public override void init(WE_IWeapon parentWepaon)
    {
        base.init(parentWepaon);
        //画像再取得
        imgSprite = transform.GetChild(0).GetComponent<SpriteRenderer>();
        if (imgSprite != null)
        {
            // Colour is captured only while the default is still unset.
            if (defaultColor.a == 0)
            {
                defaultColor = imgSprite.color;
            }
            imgSprite.color = defaultColor;

        }
    }
}
