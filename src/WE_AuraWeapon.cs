/*
 * Aura weapon that boosts nearby non-aura weapons on the same nest, raising HP, attack or
 * attack-speed rates scaled from its rank points. The nest's effectiveAuraWeapon resets the rates,
 * calls auraEffective on each aura, and then has the weapons recompute.
 */
using UnityEngine;

public class WE_AuraWeapon : WE_IWeapon {

    [Heading("オーラ 設定")]
    [SerializeField] private string __hoge;
    [Label("効果距離")                   ] [SerializeField] private float  effectRange   = 1.0f;
    [Label("最大重複回数")               ] [SerializeField] private int   overlapEffectiveNum = 2;
    [Label("HP UP性能rate")] public float     maxEffectiveHP         = 0.5f;
    [Label( "ATK UP性能rate")] public float     maxEffectiveATK        = 0.5f;
    [Label( "ASPD UP性能rate")] public float    maxEffectiveASPD       = 0.3f;
    [Label( "FirstATK UP性能rate")] public float    maxEffectiveFirstATK   = 0.2f;

    private float  atk_up;
    private float  hp_up;
    private float  aspd_up;
    private float  firstatk_up;

    private int    atk_point = 1;
    private int    hp_point  = 1;
    private int    aspd_point  = 1;
    private bool isBroken;

    /// <summary>
    /// Player weapons read their points from the equip data for this type; other weapons read a
    /// BB_EnemyWeaponData two levels up the hierarchy.
    /// </summary>
    public override void init(string weaponTag, BB_INestControl ctrl ){

        if( weaponTag == "PlayerWeapon" )
        {
            var ewData = Singleton<WeaponDataManager>.Instance.getEquipWeaponData( type );
            atk_point     = ewData.atk_point;
            hp_point      = ewData.hp_point;
            aspd_point      = ewData.aspd_point;
        }else
        {
            BB_EnemyWeaponData ewData =  this.transform.parent.parent.GetComponent<BB_EnemyWeaponData>();
            atk_point     = ewData.atk_point;
            hp_point      = ewData.hp_point;
            aspd_point      = ewData.aspd_point;
        }

        isBroken = false;

        base.init( weaponTag, ctrl );
    }

    public void auraEffective(){

        if( isBroken == true ){
            return;
        }

        // Rank points map linearly: point 1 gives 1.0, and RANK_MAX gives 1 + maxEffectiveATK,
        // which is 1.5 with the default rate. The speed factors shrink instead, reaching 0.7 for
        // ASPD at the top rank.
        atk_up = 1.0f + (((float)atk_point - 1.0f)/(float)(Constants.Setting.RANK_MAX-1)) * maxEffectiveATK;
        hp_up = 1.0f + (((float)hp_point - 1.0f)/(float)(Constants.Setting.RANK_MAX-1)) * maxEffectiveHP;
        aspd_up = 1.0f - (((float)aspd_point - 1.0f)/(float)(Constants.Setting.RANK_MAX-1)) * maxEffectiveASPD;
        firstatk_up = 1.0f - (((float)aspd_point - 1.0f)/(float)(Constants.Setting.RANK_MAX-1)) * maxEffectiveFirstATK;


        foreach( var w in control.weapons ){
            if( w == null ){
                continue;
            }

            if( w.type == WeaponTypeEnum.Aura_A || w.type == WeaponTypeEnum.Aura_B || w.type == WeaponTypeEnum.Aura_C ){
                continue;
            }

            var dis = Vector2.Distance( transform.position, w.transform.position );
            if( dis <= effectRange ){
                // The counters always rise, but only the first overlapEffectiveNum auras of a kind
                // change a weapon. HP and attack add their bonus while speed multiplies, so two
                // top-rank Aura_C give 0.7 × 0.7 = 0.49.
                switch( type ){

                    case WeaponTypeEnum.Aura_A:
                        if( w.aura_hp_count < overlapEffectiveNum ){
                            w.aura_hp_rate += hp_up - 1;
                        }
                        w.aura_hp_count++;
                        break;

                    case WeaponTypeEnum.Aura_B:
                        if( w.aura_atk_count < overlapEffectiveNum ){
                            w.aura_atk_rate += atk_up - 1;
                        }
                        w.aura_atk_count++;
                        break;

                    case WeaponTypeEnum.Aura_C:
                        if( w.aura_aspd_count < overlapEffectiveNum ){
                            w.aura_aspd_rate *= aspd_up;
                            w.aura_firstAtkTime_rate *= firstatk_up;
                        }
                        w.aura_aspd_count++;
                        break;

               }
            }
        }
    }

    protected override void broken(){

        // Set before the recompute so that this aura's own auraEffective returns early and its
        // bonuses drop out; false is passed for resestHP.
        isBroken = true;
        // 追加効果無効
        control.effectiveAuraWeapon(false);

        base.broken();
    }

    void OnDrawGizmos(){
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere( transform.position, effectRange );
        Gizmos.color = Color.white;
    }
}
