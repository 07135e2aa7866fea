/*
 * Base for every bullet. init copies attack and weapon type from the firing weapon, refills HP,
 * sets the side tag and layer, launches along the right axis, enables the collider and picks a
 * level sprite. Trigger enter and stay both go to onHitObject, which dispatches by the other
 * object's tag to overridable hit handlers. damaged lowers HP and flashes the damage colour.
 * broken spawns an effect and hands the bullet to the pool manager, so per-shot state must be
 * reset in init.
 */
using UnityEngine;

public class WE_IBullet : MonoBehaviour
{
    [SerializeField]
    public WeaponTypeEnum weaponType;

    [SerializeField]
    [Heading("攻撃設定")]
    string _hoge;
    [Label("弾タイプ")]
    public BulletTypeEnum bulletType;//攻撃タイプ

    [SerializeField]
    [Heading("LVで絵を変更")]
    string _hoge5;

    [SerializeField]
    [Label("Lv1画像 省略可")]
    public Sprite lv1Sprite;
    [Label("Lv2画像 省略可")]
    [SerializeField]
    public Sprite lv2Sprite;
    [SerializeField]
    [Label("Lv3画像 省略可")]
    public Sprite lv3Sprite;


    [Heading("性能表示")]
    [SerializeField]
    string _hoge2;

    [SerializeField]
    [Label("HP")]
    public float hp = 1;

    [SerializeField]
    [Label("ATK  自動設定")]
    public float atk = 1;

    [Label("弾速")]
    public float moveSpeed = 0.6f;

    [SerializeField]
    [Heading("ダメージ表現")]
    string _hoge3;

    /// <summary>
    /// -1 means unset: the first init records the inspector hp, and each later init refills hp from
    /// it.
    /// </summary>
    float maxHP = -1f;//１度代入したら変わらない　代入するとき　＝－１にするか別インスタンスにするかわすれないように

    [Label("被ダメージカラー")]
    [SerializeField]
    Color damageColor = Color.red;
    [SerializeField]
    [Label("被ダメージ演出時間")]
    float damageTime = 0.3f;

    //通常カラー
    protected Color defaultColor = new Color(0, 0, 0, 0);



    protected SpriteRenderer imgSprite;


    float damageDeltaTime;
    bool onDamage;

    [Heading("エフェクト")]
    [SerializeField]
    string _hoge4;

    [SerializeField]
    [Label("破壊エフェクト")]
    protected GameObject breakEffectPrefab;

    [Label("着弾エフェクト")]
    [SerializeField]
    protected GameObject hitEffectPrefab;

    /// <summary>
    /// Set by broken and cleared by init; every handler returns early while it is true.
    /// </summary>
    public bool isbroken;

    //初期化時に呼ぶ
    public virtual void init(WE_IWeapon parentWepaon)
    {
        weaponType = parentWepaon.type;
        atk = parentWepaon.atk;
        if (maxHP == -1)
        {
            maxHP = hp;
        }
        hp = maxHP;

        if (parentWepaon.tag == "PlayerWeapon")
        {
            this.gameObject.layer = 13;
            this.gameObject.tag = "PlayerBullet";
        }
        else
        {
            this.gameObject.layer = 14;
            this.gameObject.tag = "EnemyBullet";
        }

        if (rigidbody2D != null)
        {
            // Example: facing up with speed 0.6 gives a velocity of (0, 0.6).
            Vector2 velo = transform.right * moveSpeed;
            rigidbody2D.velocity = velo;
        }
        BoxCollider2D col = GetComponent<BoxCollider2D>();
        if (col != null)
        {
            col.enabled = true;
        }



        damageDeltaTime = 0;
        onDamage = false;
        imgSprite = GetComponent<SpriteRenderer>();

        if (imgSprite != null)
        {
            if (defaultColor.a == 0)
            {
                defaultColor = imgSprite.color;
            }
            imgSprite.color = defaultColor;

            // The level comes from the weapon enum name. A name with "_C" uses lv3Sprite, "_B"
            // uses lv2Sprite, otherwise lv1Sprite; an unassigned sprite falls through to the next
            // check, so X_C without lv3Sprite ends on lv1Sprite.
            string weaponName = weaponType.ToString();
            if (weaponName.Contains("_C") && lv3Sprite != null)
            {
                imgSprite.sprite = lv3Sprite;
            }
            else if (weaponName.Contains("_B") && lv2Sprite != null)
            {
                imgSprite.sprite = lv2Sprite;
            }
            else if (lv1Sprite != null)
            {
                imgSprite.sprite = lv1Sprite;
            }
        }
        isbroken = false;
    }

    protected virtual void hitToBullet(WE_IBullet hitBullet)
    {
        if (isbroken)
        {
            return;
        }
        if (hitBullet.isbroken)
        {
            return;
        }

        //アイシングetc...のときは撃ち消される
        bool sendDamage = false;
        // Candy and splash bullets cause no effect on either side.
        if (hitBullet.weaponType == WeaponTypeEnum.Candy_A ||
            hitBullet.weaponType == WeaponTypeEnum.Candy_B ||
            hitBullet.weaponType == WeaponTypeEnum.Candy_C)
        {
            //なにもしない
        }
        else if (
            hitBullet.weaponType == WeaponTypeEnum.Splash_A ||
            hitBullet.weaponType == WeaponTypeEnum.Splash_B ||
            hitBullet.weaponType == WeaponTypeEnum.Splash_C)
        {
            //なにもしない
        }
        else if (hitBullet.bulletType == BulletTypeEnum.Breakable)
        {
            //消えてフィールドを散弾銃のように打ち消す
            hitBullet.broken();
            sendDamage = true;
        }
        else if (hitBullet.bulletType == BulletTypeEnum.HPDamage)
        {
            //消えず足りないHPを発信して飛んでいく
            hitBullet.damaged(atk);
            sendDamage = true;
        }

        //攻撃を食らった判定
        if (sendDamage)
        {
            // The reaction follows this bullet's own type: Breakable breaks outright, HPDamage
            // loses the other bullet's attack, and any other type is unaffected.
            if (bulletType == BulletTypeEnum.Breakable)
            {
                //消滅シロップなど
                broken();
            }
            else if (bulletType == BulletTypeEnum.HPDamage)
            {
                //傘や防御
                damaged(hitBullet.atk);
            }
        }
    }

    protected virtual void hitToWeapon(WE_IWeapon hitWeapon)
    {
        if (isbroken)
        {
            return;
        }
        // Only hits on the opposing side count; && binds tighter than ||.
        if (hitWeapon.tag == "EnemyWeapon" && tag == "PlayerBullet" ||
            hitWeapon.tag == "PlayerWeapon" && tag == "EnemyBullet")
        {
            //HPダメージ設定を渡す
            hitWeapon.damaged(atk, weaponType);

            //消滅シロップなど
            if (bulletType == BulletTypeEnum.Breakable || bulletType == BulletTypeEnum.HPDamage)
            {
                broken();
            }
        }

    }

    protected virtual void hitToNest(BB_NestDamageSender hitNest)
    {
        if (isbroken)
        {
            return;
        }
        // Same opposing-side rule as for weapons.
        if (hitNest.tag == "EnemyNest" && tag == "PlayerBullet" ||
            hitNest.tag == "PlayerNest" && tag == "EnemyBullet")
        {
            hitNest.damaged(atk);

            //消滅シロップ、単発など
            if (bulletType == BulletTypeEnum.Breakable
                || bulletType == BulletTypeEnum.HPDamage)
            {
                broken();
            }
        }
    }


    public virtual void damaged(float damage)
    {
        if (isbroken)
        {
            return;
        }
        // An HP already at or below zero means broken has run, so it is not triggered twice.
        if (hp <= 0)
        {
            return;
        }
        onDamage = true;
        damageDeltaTime = 0;
        // Example: hp 3 minus 2 leaves 1 and flashes; a second hit of 2 leaves -1 and breaks.
        hp = hp - damage;

        if (hp <= 0)
        {
            broken();
        }
    }

    public virtual void broken(bool onEffect = true)
    {
        if (breakEffectPrefab != null && onEffect)
        {
            GameObject effect = Instantiate(breakEffectPrefab, transform.position, Quaternion.identity) as GameObject;
            // The effect is parented to the bullet's grandparent, so the bullet must sit two
            // levels below some object.
            effect.transform.parent = this.transform.parent.parent;
        }
        BB_BulletPoolManager.destroyBullet(this);
        isbroken = true;
    }

    protected virtual void Awake()
    {
        BoxCollider2D col = GetComponent<BoxCollider2D>();
        if (col != null)
        {
            // Keeps the collider off until init turns it on, so an uninitialized bullet never
            // triggers hits.
            col.enabled = false;
        }
    }

    protected virtual void Update()
    {
        if (isbroken)
        {
            return;
        }
        if (onDamage)
        {
            Color setColor = damageColor;
            damageDeltaTime += Time.deltaTime;
            // With damageTime 0.3 the sprite shows damageColor for about 0.3 s, then returns to
            // defaultColor.
            if (damageDeltaTime > damageTime)
            {
                damageDeltaTime = 0;
                setColor = defaultColor;
                onDamage = false;
            }
            if (imgSprite != null)
            {
                imgSprite.color = setColor;
            }
        }
    }


    void OnTriggerEnter2D(Collider2D col)
    {
        onHitObject(col);
    }

    /// <summary>
    /// Stay also dispatches, so handlers run again every physics step while objects overlap.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        onHitObject(col);
    }



    protected virtual void onHitObject(Collider2D col)
    {
        if (isbroken)
        {
            return;
        }
        // Guards against missing or inactive colliders before the tag is read.
        if ((col) == null)
        {
            return;
        }
        if (col.gameObject == null)
        {
            return;
        }
        if (!col.gameObject.activeSelf)
        {
            return;
        }
        string otherTag = col.gameObject.tag;

        if (otherTag == "EnemyBullet" || otherTag == "PlayerBullet")
        {
            WE_IBullet hitBullet = col.gameObject.GetComponent<WE_IBullet>();
            hitToBullet(hitBullet);
        }
        else if (otherTag == "EnemyWeapon" || otherTag == "PlayerWeapon")
        {
            WE_IWeapon hitWeapon = col.gameObject.GetComponent<WE_IWeapon>();
            hitToWeapon(hitWeapon);
        }
        else if (otherTag == "PlayerNest" || otherTag == "EnemyNest")
        {
            BB_NestDamageSender hitNest = col.gameObject.GetComponent<BB_NestDamageSender>();
            hitToNest(hitNest);
        }
    }
}
