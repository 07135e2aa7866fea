/*
 * Player-side nest that takes its HP and rotation speed from player data and turns by horizontal
 * drag with inertia.
 */
using UnityEngine;

public class BB_PlayerNestControl : BB_INestControl {

    [Label("ドラッグ判定用パネル")] [SerializeField] private BB_DragChecker dragChecker;

    [Label("回転係数"    )]   [SerializeField] private float     rollPowerDrag = 0.8f;
    [Label("２こ巣の時のHP係数"   )] [SerializeField] private float     doubleNestHPRaito = 0.55f;
    [Label("３こ巣の時のHP係数"   )] [SerializeField] private float     tripleNestHPRaito = 0.4f;
    private float rollPow;

    protected override void broken(){
        base.broken();
        // Stops drag input from reaching a broken nest.
        dragChecker.onDrag.unregistEvent( onDrag );
    }

    public override void initialize(GameObject nestObject, TweenPosition tackleTween, TweenPosition tackleRetrunTween, GameObject breakEffectPrefab)
    {
        base.initialize( nestObject, tackleTween, tackleRetrunTween, breakEffectPrefab );

        var data = Singleton<PlayerDataManager>.Instance.getNestStatus();

        var nestType = data.nestPoint.type;
        maxHP = data.maxHP;

        // Multi-nest setups split the HP: a data.maxHP of 1000 becomes 550 for Double and 400 for
        // Triple.
        if( nestType == NestTypeEnum.Double ){
            maxHP = maxHP * doubleNestHPRaito;
        }else if( nestType == NestTypeEnum.Triple ){
            maxHP = maxHP * tripleNestHPRaito;
        }
        
        HP               = maxHP;
        rollSpeed = data.speedRate;

        dragChecker.onDrag.registEvent( onDrag );
    }

    /// <summary>
    /// Drag width is scaled so that a full-screen swipe equals 100. On a 1000 px wide screen, a 50
    /// px drag adds rollSpeed times 5 times deltaTime to rollPow.
    /// </summary>
    void onDrag( Vector2 delta ){

        // スクリーンの全体の大きさで正規化。
        float dPow = delta.x / Screen.width * 100;
        // 振り切ると＋ 戻すと－　になるように。
        rollPow += rollSpeed * dPow * Time.deltaTime;
    }

	protected override void Update () {
        base.Update();

        roll( rollPow );

        // Decays the spin each frame: 10 becomes 8, then 6.4, so turning eases out after the drag
        // stops.
        rollPow *= rollPowerDrag;
	}
}
