/*
 * Rotates an enemy nest in FixedUpdate once battleManager.battleStart is set. initialize must run
 * first. It copies HP, the roll settings and the weapon rate multipliers from the nest object's
 * BB_EnemyStatusData, and records its starting z angle. Standard hands rollSpeed to the base roll.
 * Quick waits rollQuickTime seconds and then steps toward an angle rollAngle away. Penduram swings
 * within startAngle ± rollAngle.
 */
using UnityEngine;

/// <summary>
/// Enemy nest that rotates in Standard, Quick or Penduram mode using the settings read from
/// BB_EnemyStatusData.
/// </summary>
public class BB_EnemyNestControl : BB_INestControl
{
    [Heading("回転設定表示")]
    [SerializeField]
    private string __hoge1;

    [SerializeField]
    private EnemyRollTypeEnum rollType = EnemyRollTypeEnum.Standard;
    [SerializeField]
    private float rollQuickTime = 1f;
    [SerializeField]
    private float rollAngle = 90f;

    /// <summary>
    /// Seconds since the last quick turn ended; it only counts while isQuickRoll is false.
    /// </summary>
    private float rollDeltaTime = 0f;
    private float startAngle = 0f;
    private bool isQuickRoll = false;
    /// <summary>
    /// The angle this class tracks, advanced only when setAngle accepts a step.
    /// </summary>
    private float rollCurrentAng = 0f;
    private float rollTargetAng = 0f;

    public float weaponATKRate = 1f;
    public float weaponHPRate = 1f;
    public float weaponASPDRate = 1f;
    public float weaponFirstATKRate= 1f;

    [Heading("巣ステータス表示")]
    [SerializeField]
    private string __hoge2;


    void FixedUpdate()
    {
        if (battleManager.battleStart)
        {
            if (rollType == EnemyRollTypeEnum.Standard)
            {
                base.roll(rollSpeed);
            }
            else if (rollType == EnemyRollTypeEnum.Quick)
            {
                if (!isQuickRoll)
                {
                    rollDeltaTime += Time.deltaTime;
                    if (rollDeltaTime >= rollQuickTime)
                    {
                        rollDeltaTime = 0f;
                        isQuickRoll = true;

                        // The target is taken from the current angle, so each turn is relative:
                        // current 30, rollAngle 90 and rollSpeed -2 give a target of -60.
                        rollTargetAng = currentAngle();
                        if (rollSpeed < 0f)
                        {
                            rollTargetAng -= rollAngle;
                        }
                        else
                        {
                            rollTargetAng += rollAngle;
                        }

                        rollCurrentAng = currentAngle();
                    }
                }
                if (isQuickRoll)
                {
                    float speed = rollSpeed;

                    if (rollSpeed > 0)
                    {
                        // Clamping to the remaining distance stops the last step from
                        // overshooting: rollSpeed 4 with 2.5 degrees left moves 2.5.
                        speed = Mathf.Clamp(speed, 0, rollTargetAng - rollCurrentAng);
                    }
                    else
                    {
                        speed = Mathf.Clamp(speed, rollTargetAng - rollCurrentAng, 0);
                    }

                    float ang = rollCurrentAng + speed;

                    // If setAngle refuses the angle, rollCurrentAng stays put and the same step is
                    // tried on the next tick.
                    if (setAngle(ang))
                    {
                        rollCurrentAng += speed;
                    }

                    if (rollSpeed > 0f && rollCurrentAng >= rollTargetAng ||
                        rollSpeed < 0f && rollCurrentAng <= rollTargetAng)
                    {
                        isQuickRoll = false;
                    }
                }
            }
            else if (rollType == EnemyRollTypeEnum.Penduram)
            {
                float ang = rollCurrentAng + rollSpeed;
                // Keeps the swing inside the arc: with startAngle 0, rollAngle 45, current 44 and
                // speed 3, the 47 is cut to 45.
                if (ang < startAngle - rollAngle)
                {
                    ang = startAngle - rollAngle;
                }
                else if (ang > startAngle + rollAngle)
                {
                    ang = startAngle + rollAngle;
                }

                if (setAngle(ang))
                {
                    rollCurrentAng = ang;
                }

                // The 0.001 margin lets the reversal fire even when float sums end just short of
                // the limit.
                if (rollSpeed > 0f && rollCurrentAng >= startAngle + rollAngle - 0.001f ||
                    rollSpeed < 0f && rollCurrentAng <= startAngle - rollAngle + 0.001f)
                {
                    // Flipping rollSpeed itself stores the swing direction between ticks.
                    rollSpeed = -rollSpeed;
                }
            }
        }
    }

    public override void initialize(GameObject nestObject, TweenPosition tackleTween, TweenPosition tackleRetrunTween, GameObject breakEffectPrefab)
    {
        var statusData = nestObject.GetComponent<BB_EnemyStatusData>();

        base.maxHP = statusData.HP;
        base.HP = base.maxHP;
        rollType = statusData.rollType;
        rollSpeed = statusData.rollSpeed;
        rollQuickTime = statusData.rollQuickTime;
        rollAngle = statusData.rollAngle;

        // Unity reports eulerAngles.z in 0 to 360, so a nest set to -30 starts at 330 and swings
        // around that value.
        startAngle = nestObject.transform.localRotation.eulerAngles.z;
        rollCurrentAng = startAngle;

        weaponATKRate = statusData.weaponATKRate;
        weaponHPRate = statusData.weaponHPRate;
        weaponASPDRate = statusData.weaponASPDRate;
        weaponFirstATKRate = statusData.weaponFirstATKRate;

        base.initialize(nestObject, tackleTween, tackleRetrunTween, breakEffectPrefab);
    }
}
