/*
 * Homing projectile with two phases. init picks a random opposing nest and records the angle from
 * the firing weapon's control object to it, plus the bullet's distance to it. The bullet first
 * turns toward that recorded angle. Once aimed, or once a turn sweeps past it, it flies straight
 * for the recorded distance and then homes on the target's live position. Turns happen every
 * homingInterval seconds, capped at clampAng, which grows by clampAccel per turn.
 */
using UnityEngine;

public class WE_HomingBackBulletBase : WE_IBullet
{

    [Heading("ホーミング 設定")]
    [SerializeField]
    string __hoge;

    float homingDeltaTime;
    float homingInterval = 0.1f;//補正の間隔


    [Label("ターゲット")]
    [SerializeField]
    protected Transform homingTarget;//探知を１回だけしに行くときはここに設定する

    [Label("回転制限角度")]
    [SerializeField]
    protected float clampAng = 1.0f;

    [Label("回転角度加速")]
    [SerializeField]
    protected float clampAccel = 0.002f;


    float angleNestToTarget;
    float startDist;
    bool rollStop;
    float rollStopMove;
    bool rollStopEnd;


    /// <summary>
    /// -1 means unset: the first init stores the inspector clampAng, and later inits on a reused
    /// bullet restore it, undoing the growth.
    /// </summary>
    float firstClampAng = -1;

    //初期化時に呼ぶ
    public override void init(WE_IWeapon parentWepaon)
    {
        base.init(parentWepaon);

        rollStop = false;
        rollStopMove = 0;
        rollStopEnd = false;
        if (firstClampAng == -1)
        {
            firstClampAng = clampAng;
        }
        clampAng = firstClampAng;

        // With no target found, Update does nothing beyond the base behaviour.
        homingTarget = null;
        findTarget();
        if (homingTarget != null)
        {
            // Measured from the parent's control object, not from the bullet.
            angleNestToTarget = MathMy.AngleVecToVecDeg(parentWepaon.control.gameObject.transform.position, homingTarget.position);
            startDist = Vector2.Distance(transform.position, homingTarget.position);
        }
    }


    //最も近いターゲットを探す
    protected virtual void findTarget()
    {

        homingTarget = null;
        // Player bullets look for enemy nests; any other tag looks for player nests.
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
        // A disabled target is dropped and not searched again, so the bullet flies on straight.
        if (homingTarget.gameObject.activeSelf == false ||
            homingTarget.gameObject.activeInHierarchy == false)
        {
            homingTarget = null;
            return;
        }
        if (rollStop && !rollStopEnd)
        {
            // Estimates distance flown as speed times frame time and holds course until it reaches
            // startDist.
            rollStopMove += rigidbody2D.velocity.magnitude * Time.deltaTime;
            if (rollStopMove >= startDist)
            {
                rollStopEnd = true;
            }
            else
            {
                return;//direction補正をしないで終了
            }
        }

        homingDeltaTime += Time.deltaTime;//ホーミング補正はちまちまやる
        if (homingDeltaTime > homingInterval)
        {
            homingDeltaTime = 0;
            //角度を補正する
            float attackTargeDir;
            // Before the straight run ends it steers to the fixed recorded angle; afterward it
            // steers to the live target.
            if (!rollStopEnd)
            {
                attackTargeDir = angleNestToTarget;
            }
            else
            {
                attackTargeDir = MathMy.AngleVecToVecDeg(transform.position, homingTarget.position);
            }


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
            // Velocity is rotated by the same amount so travel stays aligned with facing.
            vel = Quaternion.Euler(0, 0, diffAngle) * vel;
            rigidbody2D.velocity = vel;


            clampAng += clampAccel;

            //回転し終わったら動かない
            if (!rollStop && !rollStopEnd)
            {
                // Checks whether this turn reached or crossed the recorded angle. Example: heading
                // 40, turn +1, new 41, target 40.5 lies in [40, 41], so turning stops.
                float myReverseAngle = transform.rotation.eulerAngles.z;

                ////角度が同じとき
                if ((-0.1f < diffAngle) && (diffAngle < 0.1f))
                {
                    rollStop = true;
                }
                else if (diffAngle > 0)
                {
                    // Unwraps the new angle so the range from old to new is continuous.
                    if (myReverseAngle < myAngle)//反対側になってしまっているとき（Debug.Log("数値が0を超えている"));
                    {
                        myReverseAngle += 360;
                    }
                    if (myAngle <= angleNestToTarget && angleNestToTarget <= myReverseAngle)//間に当たるターゲットがあるなら
                    {
                        rollStop = true;
                    }
                }
                else
                {
                    if (myReverseAngle > myAngle)//反対側になってしまっているとき（Debug.Log("数値が360を超えている"));
                    {
                        myReverseAngle -= 360;
                    }
                    if (myAngle >= angleNestToTarget && angleNestToTarget >= myReverseAngle)//間に当たるターゲットがあるなら
                    {
                        rollStop = true;
                    }
                }
            }
        }
    }
}
