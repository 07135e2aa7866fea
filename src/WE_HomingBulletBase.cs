/*
 * Homing projectile that picks a random nest of the opposing side at init. Every homingInterval
 * seconds it turns toward that nest's current position by at most clampAng degrees and rotates its
 * velocity by the same amount. clampAng grows by clampAccel each step, so turns tighten the longer
 * it flies, and init restores the inspector value for reuse.
 */
using UnityEngine;

public class WE_HomingBulletBase : WE_IBullet
{
    [SerializeField]
    [Heading("ホーミング 設定")]
    string __hoge;

    float homingDeltaTime;
    float homingInterval = 0.1f;//補正の間隔


    [SerializeField]
    protected Transform homingTarget;//探知を１回だけしに行くときはここに設定する

    [SerializeField]
    [Label("回転制限角度")]
    protected float clampAng = 1.0f;

    [SerializeField]
    [Label("回転角度加速")]
    protected float clampAccel = 0.002f;


    /// <summary>
    /// -1 marks unset; the first init captures the inspector value.
    /// </summary>
    float firstClampAng = -1;

    //初期化時に呼ぶ
    public override void init(WE_IWeapon parentWepaon)
    {
        base.init(parentWepaon);
        homingTarget = null;

        if (firstClampAng == -1)
        {
            firstClampAng = clampAng;
        }
        clampAng = firstClampAng;

        findTarget();

    }


    //最も近いターゲットを探す
    protected virtual void findTarget()
    {

        homingTarget = null;
        // Player bullets target enemy nests; everything else targets player nests.
        string serchTag = tag == "PlayerBullet" ? "EnemyNest" : "PlayerNest";

        var nears = BB_Util.FindTarget.findNearObject(serchTag, transform.position);

        if (nears != null && nears.Count > 0)
        {
            homingTarget = nears[Random.Range(0, nears.Count)].transform;
        }


    }

    protected override void Update()
    {
        base.Update();

        if (homingTarget == null)
        {
            return;
        }
        // An inactive target is dropped and not replaced, so the bullet keeps its last heading.
        if (homingTarget.gameObject.activeSelf == false ||
            homingTarget.gameObject.activeInHierarchy == false)
        {
            homingTarget = null;
            return;
        }
        homingDeltaTime += Time.deltaTime;//ホーミング補正はちまちまやる
        if (homingDeltaTime > homingInterval)
        {
            homingDeltaTime = 0;
            //角度を補正する
            float attackTargeDir = MathMy.AngleVecToVecDeg(transform.position, homingTarget.position);
            float myAngle = transform.rotation.eulerAngles.z;
            float diffAngle = attackTargeDir - myAngle;

            //差が±180°以上あったらプラス側にする
            if (diffAngle < -180)
            {
                diffAngle += 360;
            }
            else if (diffAngle > 180)
            {
                diffAngle -= 360;
            }

            //補正角度は１度まで
            if (diffAngle < 0)
            {
                // Example: clampAng 1 limits that +20 to +1; after ten steps the limit is 1.02.
                diffAngle = Mathf.Clamp(diffAngle, -clampAng, 0);
            }
            else
            {
                diffAngle = Mathf.Clamp(diffAngle, 0, clampAng);
            }

            //角度反映
            transform.rotation = Quaternion.Euler(0, 0, myAngle + diffAngle);


            //以下飛んでいる方向も補正して方向が合わないようにする
            Vector2 vel = rigidbody2D.velocity;
            // Rotating velocity too keeps the direction of travel matching the sprite's facing.
            vel = Quaternion.Euler(0, 0, diffAngle) * vel;
            rigidbody2D.velocity = vel;


            clampAng += clampAccel;
        }
    }

}
