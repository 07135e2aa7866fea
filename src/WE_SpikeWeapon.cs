/*
 * A weapon that, instead of shooting, makes its nest charge the enemy nest with a spike. fire only
 * marks the spike as waiting. Update shows the spike and swaps between the round and charging
 * colliders as the nest control enters or leaves a tackle. It also starts the tackle when an
 * opposing nest lies straight ahead. The tackleHit methods report how a charge ended and break the
 * spike; after that, fire and the spike logic in Update do nothing.
 */
using UnityEngine;

public class WE_SpikeWeapon : WE_IWeapon 
{
   
    [Heading("スパイク 設定")]
    [SerializeField] string __hoge;
    [SerializeField, Label("スパイクレンダー")] SpriteRenderer spikeRender;
    [SerializeField, Label("壊れたスパイク スプライト")] SpriteRenderer brokenSpikeRender;

    [Label("通常コライダー"), SerializeField] CircleCollider2D defaultCol;
    [Label("突撃時コライダー"), SerializeField] PolygonCollider2D tackleCol;
    [Label("タックルが装備に当たった時の威力減少%"), SerializeField] float tackleToWeaponAtkDown = 0.2f;

    /// <summary>
    /// Nothing in this class clears this flag, so a broken spike stays broken.
    /// </summary>
    bool spikeBroken = false;
    bool spikeAwaiting = false;

    public void tackleHitNest()
    {
        Debug.Log("Spike Hit Nest");
        spikeRender.gameObject.SetActive(false);
        brokenSpikeRender.gameObject.SetActive(true);
        // Restores the round collider used outside a charge.
        defaultCol.enabled = true;
        tackleCol.enabled = false;
        stopFireTime = true;
        spikeBroken = true;
    }

    public void tackleHitWeapon()
    {
        Debug.Log("Spike Hit Weapon");
        // Hitting a weapon cuts attack to the given fraction, e.g. atk 10 becomes 2 with the
        // default 0.2.
        atk *= tackleToWeaponAtkDown;
        spikeRender.gameObject.SetActive(false);
        brokenSpikeRender.gameObject.SetActive(true);
        defaultCol.enabled = true;
        tackleCol.enabled = false;
        stopFireTime = true;
        spikeBroken = true;
    }

    public void tackleHitSpike()
    {
        Debug.Log("Spike Hit Spike!!");
        spikeBroken = true;
        // A spike meeting a spike breaks the whole weapon through the base broken method, not just
        // the spike.
        broken();
    }

    public bool isSpikeBroken()
    {
        return spikeBroken;
    }

    protected override void Awake()
    {
        base.Awake();
        spikeRender.gameObject.SetActive(false);
        brokenSpikeRender.gameObject.SetActive(false);
    }

    public override void init(string weaponTag, BB_INestControl ctrl)
    {
        base.init(weaponTag, ctrl);

        defaultCol.enabled = true;
        tackleCol.enabled = false;
    }

    protected override GameObject fire(bool effectOn = true, bool seOn = true, bool motion = true)
    {
        if (spikeBroken) return null;

        // No bullet is made; the flag lets Update show the spike and look for a target.
        spikeAwaiting = true;
        
        return null;
    }

    protected override void Update()
    {
        base.Update();

        if (spikeBroken) return;

        // The spike shows during a tackle, or while a tackle is possible and fire has armed it; it
        // hides whenever a tackle is not possible.
        bool isSpike = false;        

        if (control.inTackleAction())
        {
            isSpike = true;
        }
        else if(!control.tackleIsPossible())
        {
            isSpike = false;
        }
        else
        {
            if (spikeAwaiting)
            {
                isSpike = true;
            }
        }

        if (isSpike && !spikeRender.gameObject.activeSelf)
        {
            spikeRender.gameObject.SetActive(true);
            // The shot motion plays only on the change from hidden to shown.
            playShotMotion();
        }
        else if (!isSpike && spikeRender.gameObject.activeSelf)
        {
            spikeRender.gameObject.SetActive(false);
        }

        if (!tackleCol.enabled && control.inTackleAction())
        {
            defaultCol.enabled = false;
            tackleCol.enabled = true;
        }
        else if (tackleCol.enabled && !control.inTackleAction())
        {
            defaultCol.enabled = true;
            tackleCol.enabled = false;
        }
        

        if (spikeAwaiting && control.tackleIsPossible())
        {
            //相手の城を検索・あったら入力にかかわらずタックル開始
            GameObject[] objs =
                GameObject.FindGameObjectsWithTag(gameObject.tag == "PlayerWeapon" ? "EnemyNest" : "PlayerNest");
            foreach (GameObject obj in objs)
            {
                if (obj == null) continue;
                if (!obj.activeSelf) continue;
                if (!obj.activeInHierarchy) continue;

                float ang = Vector3.Angle(transform.up, obj.transform.position - transform.position);
                // A nest within 8 degrees of the weapon's up direction counts as straight ahead.
                // The first such nest ends the search, even if it has no control to target.
                if ( ang > -8 && ang < 8)
                {
                    // The control component sits on the nest object's parent.
                    Transform tfm = obj.transform.parent;
                    BB_INestControl nc = tfm.GetComponent<BB_INestControl>();
                   
                    if (nc != null)
                    {
                        control.tackleTarget = nc;
                        control.startTackle(this);
                        playShotMotion();                        
                    }
                    break;
                }
            }
        }
        
    }
}
