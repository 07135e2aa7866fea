/*
 * Controls one rotating nest in a battle: its HP and damage flash, the weapons mounted on it, and
 * a periodic tackle toward another nest. initialize must run first, because the rotation, damage
 * and per-frame paths return early until initialized is set. A tackle runs as two tweens, an
 * advance toward tackleTarget and a return to startPos. onTackle and onTackleEnd mark these phases
 * and block rotation meanwhile. When the nests' triggers touch, hitNestToNest resolves spike,
 * weapon and nest hits in a fixed order and then sends both nests back. Reaching zero HP calls
 * broken, which deactivates the nest.
 */
using UnityEngine;
using System.Collections.Generic;

public class BB_INestControl : MonoBehaviour {

    [Heading("基本情報")]
    [SerializeField]private string _hoge;
    [Label("回転速度")          ]public float            rollSpeed = 1.0f;
    /// <summary>
    /// HP is compared against maxHP in damaged; at or below 30% of it the character switches to its
    /// low-HP look.
    /// </summary>
    [Label("巣の最大HP")        ]public float            maxHP    = 0;
    [Label("巣のHP")            ]public float            HP       = 0;

    [Heading("ダメージ設定")]
    [SerializeField]private string _hoge2;
    [SerializeField]
    [Label("被ダメージカラー")]   private Color              damageColor = Color.red;
    [SerializeField]
    [Label("被ダメージSE")]                      private SE_TAG            damageSE;
    [SerializeField]
    [Label("被ダメージ演出時間")] private float              damageTime  = 0.3f;
    private SpriteRenderer     nestSprite;
    private float              damageDeltaTime;
    private bool               onDamage;
    private GameObject         breakEffectPrefab;

    [Heading("タックル設定")]
    [SerializeField]private string _hoge3;
    private bool onTackle                  = false;
    private bool onTackleEnd               = false;
    [Label("タックル インターバル")]
    [SerializeField] private float tackleIntervalTime       = 8.0f;
    private float tackleDeltaTime;
    /// <summary>
    /// Half-width in degrees of the cone around the direction to the other nest; a weapon whose up
    /// axis falls inside it counts as facing that nest.
    /// </summary>
    private float tackleHitCheckAngle       = 50;
    private TweenPosition tackleTween;
    private TweenPosition returnTween;
    /// <summary>
    /// Captured in initialize; tackles aim from it and the return tween always ends at it.
    /// </summary>
    private Vector3 startPos;
    /// <summary>
    /// Must be set by callers before startTackle; returnTweenEnd clears it when the return
    /// finishes.
    /// </summary>
    public BB_INestControl tackleTarget;

    [Heading("武器情報")]
    [SerializeField]private string _hoge4;
    public List<WE_IWeapon> weapons;
    /// <summary>
    /// Only weaponisBroken increments breakWeaponCount. fistEquipCount stays -1 until
    /// setupWeaponList first fills it.
    /// </summary>
    public int breakWeaponCount;
    public int fistEquipCount = -1;

    public BB_Charactor    charactor;
    protected BattleManager  battleManager;
    protected GameObject     nestObj;
    public bool             isBroken;
    public bool             initialized;

    /// <summary>
    /// Adds speed degrees around Z on each call. It is skipped before initialize, after breaking,
    /// and during either tackle phase, so the nest keeps its facing while it moves.
    /// </summary>
    protected virtual void roll( float speed ){

        if( initialized == false ){
            return;
        }

        if( isBroken == true ){
            return;
        }
        if( onTackle == true || onTackleEnd == true ){
            return;
        }

        nestObj.transform.Rotate( new Vector3( 0, 0, speed ) );
    }

    /// <summary>
    /// Returns false without rotating under the same conditions that block roll, so callers can
    /// tell whether the angle was applied.
    /// </summary>
    protected bool setAngle( float angle ){

        if( initialized == false ){
            return false;
        }

        if( isBroken == true ){
            return false;
        }
        if( onTackle == true || onTackleEnd == true ){
            return false;
        }

        nestObj.transform.localRotation = Quaternion.Euler( 0, 0, angle );
        return true;
    }

    /// <summary>
    /// Unity reports the Euler Z in the 0 to 360 range, so an angle set as -30 reads back as about
    /// 330.
    /// </summary>
    protected float currentAngle(){
        return nestObj.transform.localRotation.eulerAngles.z;
    }

    /// <summary>
    /// Ignored before init, after breaking, outside the battle window, at zero HP, or for
    /// non-positive damage. Otherwise it starts the flash and subtracts the damage. It then either
    /// breaks the nest or, if HP is at or under 30% of maxHP, calls changeLowHP. Example: maxHP
    /// 100, HP 40, damage 15 leaves 25, a ratio of 0.25, so changeLowHP runs. The sound plays in
    /// both cases.
    /// </summary>
    public virtual void damaged( float damage ){

        if( initialized == false ){
            return;
        }

        if( isBroken == true ){
            return;
        }
        if( battleManager.battleStart == false || battleManager.battleEnd == true ){
            return;
        }
        if( HP <= 0.0f ){
            return;
        }

        if( damage <= 0 )
        {
            return;
        }

        // Resetting the timer means a hit during an ongoing flash extends it to a full damageTime
        // again.
        onDamage        = true;
        damageDeltaTime = 0.0f;
        if( charactor != null ){
            charactor.changeDamage();
        }

        HP                 = HP - damage;
        if( HP <= 0 ){
            broken();
        }else if( ( HP / maxHP ) <= 0.3f && charactor != null ){
            charactor.changeLowHP();
        }

        Singleton<AudioManager>.Instance.playSE( damageSE );
    }

    /// <summary>
    /// Spawns the break effect, then deactivates every direct child and this object, which stops
    /// Update. isBroken is set last and makes later calls no-ops.
    /// </summary>
    protected virtual void broken(){

        if( initialized == false ){
            return;
        }

        if( isBroken == true ){
            return;
        }
        if( battleManager.battleStart == false || battleManager.battleEnd == true ){
            return;
        }

        if( breakEffectPrefab != null )
        {
            var eob = Instantiate(breakEffectPrefab, transform.position, Quaternion.identity) as GameObject;
            // Parenting to this object's parent keeps the effect alive after this object is
            // deactivated below.
            eob.transform.parent = transform.parent;
        }

        foreach( Transform t in transform ){
            t.gameObject.SetActive( false );
        }
        gameObject.SetActive( false );

        isBroken = true;
    }

    /// <summary>
    /// nestObject must carry BB_NestDamageSender and SpriteRenderer components, because both are
    /// used without a check. The two template tweens only supply curve, delay, duration and
    /// time-scale handling. Copies are added to this object and stay disabled until a tackle sets
    /// their from and to.
    /// </summary>
    public virtual void initialize( GameObject nestObject, TweenPosition tTween, TweenPosition trTween, GameObject breakEffectPrefab ){
        nestObj            = nestObject;
        this.breakEffectPrefab        = breakEffectPrefab;
        isBroken           = false;
        nestObj.GetComponent<BB_NestDamageSender>().setControler( this );
        nestSprite         = nestObj.GetComponent<SpriteRenderer>();

        // Captured once, so the nest must already be at its resting place when initialize runs.
        startPos           = transform.position;
        tackleTween        = this.gameObject.AddComponent<TweenPosition>();
        tackleTween.animationCurve = tTween.animationCurve;
        tackleTween.delay          = tTween.delay;
        tackleTween.duration       = tTween.duration;
        tackleTween.ignoreTimeScale= tTween.ignoreTimeScale;
        tackleTween.enabled = false;

        returnTween        = this.gameObject.AddComponent<TweenPosition>();
        returnTween.animationCurve = trTween.animationCurve;
        returnTween.delay          = trTween.delay;
        returnTween.duration       = trTween.duration;
        returnTween.ignoreTimeScale= trTween.ignoreTimeScale;
        returnTween.enabled = false;

        // Set last, because every guarded method treats the nest as inert until here.
        initialized        = true;
    }

    /// <summary>
    /// Each direct child of the nest object is a slot. If the slot's first child has a WE_IWeapon,
    /// that child is taken as the weapon; empty slots and children beyond the first are skipped.
    /// The list is rebuilt from scratch on each call.
    /// </summary>
    public void setupWeaponList(){

        weapons = new List<WE_IWeapon>();

        foreach( Transform t in nestObj.transform ){
            if( t.childCount == 0 ){
                continue;
            }

            var child = t.GetChild( 0 );
            var w = child.GetComponent<WE_IWeapon>();
            if( w != null ){
                weapons.Add( w );
            }
        }

        // Only the first call records the starting weapon count; later calls leave it unchanged.
        if( fistEquipCount == -1 ){
            fistEquipCount = weapons.Count;
        }
    }

    public void weaponisBroken(){
        this.breakWeaponCount++;
    }

    /// <summary>
    /// Counts list entries that are non-null and not of type None.
    /// </summary>
    public int aliveWeaponsCount(){

        int ret = 0;

        foreach( var w in weapons ){
            if( w == null ){
                continue;
            }

            if( w.type == WeaponTypeEnum.None ){
                continue;
            }

            ret++;
        }

        return ret;
    }

    /// <summary>
    /// Counts weapons that deal attack damage. None and the listed aura, barrier, heal, laser,
    /// parasol, shield, splash and thunder types are excluded. Spikes count only while not broken,
    /// and every other type counts.
    /// </summary>
    public int aliveAtkWeaponsCount(){

        int ret = 0;

        foreach( var w in weapons ){
            if( w == null ){
                continue;
            }

            var type = w.type;
            if( type == WeaponTypeEnum.None || type == WeaponTypeEnum.Aura_A || type == WeaponTypeEnum.Aura_B || type == WeaponTypeEnum.Aura_C || type == WeaponTypeEnum.Barrier_A || type == WeaponTypeEnum.Barrier_B || type == WeaponTypeEnum.Barrier_C || type == WeaponTypeEnum.Heal_A || type == WeaponTypeEnum.Heal_B || type == WeaponTypeEnum.Heal_C || type == WeaponTypeEnum.Laser_A || type == WeaponTypeEnum.Laser_B || type == WeaponTypeEnum.Laser_C || type == WeaponTypeEnum.Parasol_A || type == WeaponTypeEnum.Parasol_B || type == WeaponTypeEnum.Parasol_C || type == WeaponTypeEnum.Shield_A || type == WeaponTypeEnum.Shield_B || type == WeaponTypeEnum.Shield_C || type == WeaponTypeEnum.Splash_A || type == WeaponTypeEnum.Splash_B || type == WeaponTypeEnum.Splash_C || type == WeaponTypeEnum.Thunder_A || type == WeaponTypeEnum.Thunder_B || type == WeaponTypeEnum.Thunder_C ){
                continue;
            }

            if( type == WeaponTypeEnum.Spike_A || type == WeaponTypeEnum.Spike_B || type == WeaponTypeEnum.Spike_C ){
                var spike = w.GetComponent<WE_SpikeWeapon>();
                if( spike.isSpikeBroken() == false ){
                    ret++;
                }
            }else{
                ret++;
            }
        }

        return ret;
    }

    /// <summary>
    /// Runs in three passes whose order matters. First it resets each weapon's aura counters and
    /// rates to neutral, then every aura weapon adds its bonuses, then each weapon recomputes HP,
    /// attack, attack speed and first-attack values from those rates. Skipping the reset would
    /// stack bonuses on every call, and recomputing before the auras would apply the old rates.
    /// resestHP is passed on to setupMaxHP.
    /// </summary>
    public void effectiveAuraWeapon( bool resestHP ){

        if( weapons == null ){
            return;
        }
        if( weapons.Count == 0 ){
            return;
        }

        foreach( var w in weapons ){
            if( w == null ){
                continue;
            }
            w.aura_atk_count = 0;
            w.aura_hp_count  = 0;
            w.aura_aspd_count = 0;
            w.aura_atk_rate  = 1;
            w.aura_hp_rate  = 1;
            w.aura_aspd_rate = 1;
            w.aura_firstAtkTime_rate = 1;
        }

        foreach( var w in weapons ){
            if( w == null ){
                continue;
            }

            var aura = w.GetComponent<WE_AuraWeapon>();
            if( aura == null ){
                continue;
            }

            aura.auraEffective();
        }

        foreach( var w in weapons ){
            if( w == null ){
                continue;
            }

            w.setupMaxHP( resestHP );
            w.setupATK();
            w.setupASPD();
            w.setupFirstAtk();
        }
    }

    protected virtual void Awake(){
        // An object tagged BattleManager with a BattleManager component must exist when this
        // awakes.
        battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();
    }

    protected virtual void Update () {

        if( initialized == false ){
            return;
        }

        if( isBroken == true ){
            return;
        }

        // Tints the sprite with damageColor on each frame of the flash. Once more than damageTime
        // has passed, it goes back to white and the character returns to its default look. At 60
        // fps, a 0.3 s flash lasts about 19 frames.
        if( onDamage == true ){

            Color col = damageColor;

            damageDeltaTime += Time.deltaTime;
            if( damageDeltaTime > damageTime ){
                onDamage        = false;
                damageDeltaTime = 0.0f;
                col             = Color.white;
                if( charactor != null ){
                    charactor.changeDefault();
                }
            }

            nestSprite.color = col;
        }

        // The cooldown clock runs only while not tackling. startTackle zeroes it, so the interval
        // is counted from the end of the last return.
        if( onTackle == false && onTackleEnd == false ){
            tackleDeltaTime += Time.deltaTime;
        }

        // During the advance, the nest looks for a live, active, unbroken spike pointing within
        // tackleHitCheckAngle of the target. If none exists, tackleHit cuts the advance short at
        // once and the nest returns. Vector2.Angle is unsigned, from 0 to 180 degrees.
        if (onTackle) {
            var  adir = tackleTarget.transform.position - transform.position;

            bool highpriority = false;

            foreach( var w in weapons ){
                if( w == null || w.gameObject.activeSelf == false || w.hp <= 0 ){
                    continue;
                }
                if( w.type != WeaponTypeEnum.Spike_A && w.type != WeaponTypeEnum.Spike_B && w.type != WeaponTypeEnum.Spike_C ){
                    continue;
                }
                if( w.GetComponent<WE_SpikeWeapon>().isSpikeBroken() ){
                    continue;
                }

                float cross = Vector2.Angle(adir, w.transform.up);
                if( -tackleHitCheckAngle < cross && cross < tackleHitCheckAngle  ){
                    highpriority = true;
                    break;
                }
            }

            if( highpriority == true ){
                return;
            }

            tackleHit();
        }
    }

    /// <summary>
    /// Requires the nest to be unbroken, not already tackling, and idle for at least
    /// tackleIntervalTime seconds. It does not check initialized.
    /// </summary>
    public bool tackleIsPossible(){

        if( isBroken == true ){
            return false;
        }
        if( onTackle == true || onTackleEnd == true ){
            return false;
        }
        if( tackleDeltaTime < tackleIntervalTime ){
            return false;
        }
        return true;
    }

    /// <summary>
    /// True from startTackle until the return tween finishes.
    /// </summary>
    public bool inTackleAction(){
        return onTackle || onTackleEnd;
    }


    /// <summary>
    /// The advance starts from the current position and aims 80% of the way from this nest's
    /// startPos to the target's startPos. For example, (0,0) toward (10,0) gives (8,0).
    /// </summary>
    public virtual void startTackle( WE_SpikeWeapon spike ){

        if( tackleIsPossible() == false ){
            return;
        }
        tackleDeltaTime   = 0;
        onTackle          = true;
        tackleTween.from = transform.position;
        tackleTween.to   = startPos + ((tackleTarget.startPos - startPos) * 0.8f);
        tackleTween.eventReceiver  = gameObject;
        // When the tween finishes, it calls the method named here on eventReceiver, so renaming
        // tackleTweenEnd breaks the chain.
        tackleTween.callWhenFinished = "tackleTweenEnd";
        tackleTween.enabled = true;
        tackleTween.ResetToBeginning();
    }

    /// <summary>
    /// Starts the return phase from wherever the nest is now, whether the advance finished or
    /// tackleHit cut it short. onTackle stays true until returnTweenEnd.
    /// </summary>
    void tackleTweenEnd(){
        onTackleEnd = true;
        returnTween.from = transform.position;
        returnTween.to   = startPos;
        returnTween.eventReceiver  = gameObject;
        returnTween.callWhenFinished = "returnTweenEnd";
        returnTween.enabled = true;
        returnTween.ResetToBeginning();
    }
    /// <summary>
    /// Ends the tackle; clearing both flags re-enables rotation and the cooldown clock.
    /// </summary>
    void returnTweenEnd(){
        onTackleEnd = false;
        onTackle    = false;
        tackleTarget = null;
    }

    /// <summary>
    /// Acts only during the advance: it stops the advance tween, starts the return and returns
    /// true. In any other phase it returns false and changes nothing.
    /// </summary>
    bool tackleHit(){

        if( onTackle == false ){
            return false;
        }
        if( onTackleEnd == true ){
            return false;
        }

        tackleTween.enabled = false;
        tackleTweenEnd();

        return true;
    }

    // タックル中 巣同士がぶつかった
    public void hitNestToNest( BB_INestControl hitNest ){

        // Only the nest that is tackling resolves the contact; the other side's trigger call
        // returns here. Resolution runs in order: spike against spike, spike against weapon both
        // ways, spike against nest both ways, and then both advances stop.
        if( onTackle == false ){
            return;
        }

        // Only the player's nest counts toward the spike challenge.
        if( tag == "PlayerControl" )
        {
            Singleton<ChallengeManager>.Instance.countUp( ChallengeIDEnum.Spike );
        }

        // 自分の棘buf
        List<WE_IWeapon>   myWeapons = new List<WE_IWeapon>();
        // タックルの相手の棘buf
        List<WE_IWeapon>   hitWeapons = new List<WE_IWeapon>();

        // Weapons on this nest whose up axis lies within tackleHitCheckAngle of the direction to
        // the target are the ones that meet the other nest.
        var  adir = tackleTarget.transform.position - transform.position;

        // 自分の棘を探す
        foreach( var w in weapons ){
            if( w == null || w.gameObject.activeSelf == false || w.hp <= 0 ){
                continue;
            }

            float cross = Vector2.Angle(adir, w.transform.up);
            if( -tackleHitCheckAngle < cross && cross < tackleHitCheckAngle  ){
                myWeapons.Add( w );
            }
        }

        // The reverse direction, from the tackle target back to this nest, selects the other
        // nest's facing weapons.
        var atarikawa  = transform.position - tackleTarget.transform.position;

        // 相手の棘を探す
        foreach( var w in hitNest.weapons ){
            if( w == null || w.gameObject.activeSelf == false || w.hp <= 0 ){
                continue;
            }

            float cross = Vector2.Angle(atarikawa, w.transform.up);
            if( -tackleHitCheckAngle < cross && cross < tackleHitCheckAngle  ){
                hitWeapons.Add( w );
            }
        }

        bool hit       = false;
        // gap starts at float.MaxValue, so the first valid pair is always taken. After that, only
        // a strictly closer pair replaces it, so at most one spike pair collides.
        var  gap       = float.MaxValue;
        WE_SpikeWeapon my = null;
        WE_SpikeWeapon en = null;

        // 棘対棘
        foreach( var w in myWeapons ){
            if( w == null || w.gameObject.activeSelf == false || w.hp <= 0 ){
                continue;
            }
            if( w.type != WeaponTypeEnum.Spike_A && w.type != WeaponTypeEnum.Spike_B && w.type != WeaponTypeEnum.Spike_C ){
                continue;
            }

            var s1 = w.GetComponent<WE_SpikeWeapon>();

            foreach( var hw in hitWeapons ){
                if( hw == null || hw.gameObject.activeSelf == false || hw.hp <= 0 ){
                    continue;
                }
                if( hw.type != WeaponTypeEnum.Spike_A && hw.type != WeaponTypeEnum.Spike_B && hw.type != WeaponTypeEnum.Spike_C ){
                    continue;
                }

                var s2 = hw.GetComponent<WE_SpikeWeapon>();

                var g = Vector2.Distance( w.transform.position, hw.transform.position );
                if( g < gap ){
                    gap = g;
                    my  = s1;
                    en  = s2;
                }
            }
        }

        // Both spikes of the closest pair get their spike-hit reaction and take float.MaxValue
        // damage. This ends the whole contact, so none of the weapon or nest phases below run.
        if( my != null && en != null ){
            Debug.Log("hit Spike->Spike :" + my.name + " , " + en.name );
            my.tackleHitSpike();
            en.tackleHitSpike();
            my.damaged( float.MaxValue, WeaponTypeEnum.None );
            en.damaged( float.MaxValue, WeaponTypeEnum.None );
            hit = true;
        }

        if( hit == true ){
            tackleHit();
            hitNest.tackleHit();
            return;
        }

        /////////////////////////////////////////////////////
        // 自分の棘 対 相手の通常武器
        foreach( var w in myWeapons ){
            if( w == null || w.gameObject.activeSelf == false || w.hp <= 0 ){
                continue;
            }
            if( w.type != WeaponTypeEnum.Spike_A && w.type != WeaponTypeEnum.Spike_B && w.type != WeaponTypeEnum.Spike_C ){
                continue;
            }

            var s1 = w.GetComponent<WE_SpikeWeapon>();

            // Each facing spike on this nest picks the nearest facing non-spike weapon on the
            // other nest. An intact spike deals float.MaxValue to that weapon and its atk to the
            // other nest; a spike that is already broken trades itself for the weapon instead.
            var dis = float.MaxValue;
            WE_IWeapon hw = null;
            foreach( var hw2 in hitWeapons ){
                if( hw2 == null || hw2.gameObject.activeSelf == false || hw2.hp <= 0 ){
                    continue;
                }
                if( hw2.type == WeaponTypeEnum.Spike_A || hw2.type == WeaponTypeEnum.Spike_B || hw2.type == WeaponTypeEnum.Spike_C ){
                    continue;
                }

                var d = Vector2.Distance( w.transform.position, hw2.transform.position );
                if( d < dis ){
                    dis = d;
                    hw  = hw2;
                }
            }

            if( hw != null ){
                Debug.Log("hit Spike->Weapon :" + s1.name + " , " + hw.name );

                if( s1.isSpikeBroken() == false ){
                    s1.tackleHitWeapon();
                    hw.damaged( float.MaxValue, WeaponTypeEnum.None );
                    hitNest.damaged(s1.atk);
                }else{
                    s1.damaged( float.MaxValue, WeaponTypeEnum.None );
                    hw.damaged( float.MaxValue, WeaponTypeEnum.None );
                }
            }
        }

        /////////////////////////////////////////////////////
        // 相手の棘 対 自分の通常武器
        foreach( var hw in myWeapons ){
            if( hw == null || hw.gameObject.activeSelf == false || hw.hp <= 0 ){
                continue;
            }
            if( hw.type == WeaponTypeEnum.Spike_A || hw.type == WeaponTypeEnum.Spike_B || hw.type == WeaponTypeEnum.Spike_C ){
                continue;
            }

            // Mirrors the phase above: each facing non-spike weapon on this nest is matched with
            // the nearest facing spike on the other nest. An intact spike takes the weapon out and
            // deals its atk to this nest, while a broken spike trades itself for the weapon.
            var dis = float.MaxValue;
            WE_SpikeWeapon s1 = null;
            foreach( var w in hitWeapons ){
                if( w == null || w.gameObject.activeSelf == false || w.hp <= 0 ){
                    continue;
                }
                if( w.type != WeaponTypeEnum.Spike_A && w.type != WeaponTypeEnum.Spike_B && w.type != WeaponTypeEnum.Spike_C ){
                    continue;
                }

                var s2 = w.GetComponent<WE_SpikeWeapon>();

                var d = Vector2.Distance( hw.transform.position, w.transform.position );
                if( d < dis ){
                    dis = d;
                    s1  = s2;
                }
            }

            if( s1 != null ){

                if( s1.isSpikeBroken() == false ){
                    Debug.Log("hit Spike->Weapon :" + s1.name + " , " + hw.name );
                    s1.tackleHitWeapon();
                    hw.damaged( float.MaxValue, WeaponTypeEnum.None );
                    this.damaged(s1.atk);
                }else{
                    s1.damaged( float.MaxValue, WeaponTypeEnum.None );
                    hw.damaged( float.MaxValue, WeaponTypeEnum.None );
                }
            }
        }

        /////////////////////////////////////////////////////
        // 自分の棘 対 相手の巣
        foreach( var w in myWeapons ){
            if( w == null || w.gameObject.activeSelf == false || w.hp <= 0 ){
                continue;
            }
            if( w.type != WeaponTypeEnum.Spike_A && w.type != WeaponTypeEnum.Spike_B && w.type != WeaponTypeEnum.Spike_C ){
                continue;
            }

            var s1 = w.GetComponent<WE_SpikeWeapon>();
            // No record is kept of earlier phases, so a spike that already struck a weapon is used
            // again here if it still passes these checks.
            if( s1.isSpikeBroken() == true ){
                continue;
            }

            Debug.Log("hit Spike->Nest :" + s1.name + " , " + hitNest.name );
            s1.tackleHitNest();
            hitNest.damaged(s1.atk);
        }

        /////////////////////////////////////////////////////
        // 相手の棘 対 自分の巣
        foreach( var w in hitWeapons ){
            if( w == null || w.gameObject.activeSelf == false || w.hp <= 0 ){
                continue;
            }
            if( w.type != WeaponTypeEnum.Spike_A && w.type != WeaponTypeEnum.Spike_B && w.type != WeaponTypeEnum.Spike_C ){
                continue;
            }

            // The same applies to the other nest's facing spikes against this nest. damaged still
            // applies its HP, battle-window and broken checks.
            var s1 = w.GetComponent<WE_SpikeWeapon>();
            if( s1.isSpikeBroken() == true ){
                continue;
            }

            Debug.Log("hit Nest->Spike :" + gameObject.name + " , " + s1.name );
            s1.tackleHitNest();
            this.damaged( s1.atk );
        }

        // Stops both advances; hitNest.tackleHit has no effect unless that nest is itself in its
        // advance.
        tackleHit();
        hitNest.tackleHit();
    }
}
