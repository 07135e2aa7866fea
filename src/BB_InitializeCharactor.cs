/*
 * Builds the battle's nests, weapons and characters. initializePlayer hides every player nest
 * controller, then for each nest prefab of the player's saved nest type it does several things in
 * order: moves a controller onto a placement anchor, clones the nest under it, fills the weapon
 * slots, initializes the controller, adds an HP bar per weapon and starts the aura; it ends by
 * putting the chick on the first nest. initializeEnemy follows the same steps from stage data,
 * with the battle type choosing how many nests to build.
 */
using UnityEngine;

/// <summary>
/// バトルに表示する巣・武器・キャラクターを動的に生成する
/// </summary>
public class BB_InitializeCharactor : MonoBehaviour {

	//-------------------------
	// pannelNest
	//-------------------------
	[SerializeField][Heading("巣の上のひよこ")]
	private string _hoge1;
	[SerializeField]
	private BB_Charactor hiyokoCharactor;

	//-------------------------
	// effect
	//-------------------------
	[SerializeField][Heading("画像スケール")]
	private string _hoge2;
	[Heading("タックル用共通Tween")]
	[SerializeField]
	private string _hoge3;
	/// <summary>
	/// Both tackle tweens are passed to every player and enemy nest controller's initialize, so all
	/// nests receive the same two instances.
	/// </summary>
	[SerializeField]
	private TweenPosition tackleTween;
	[SerializeField]
	private TweenPosition tackleReturnTween;
	[SerializeField][Heading("巣爆発エフェクト")]
	private string _hoge4;
	/// <summary>
	/// The player's first nest and, outside tournaments, every enemy nest get this effect; in
	/// tournaments only the last enemy nest does, and the rest get the small one.
	/// </summary>
	[SerializeField][Label("大爆発エフェクト")]
	private GameObject breakEffectPrefab;
	[SerializeField][Label("小爆発エフェクト")]
	private GameObject breakMinEffectPrefab;

	//-------------------------
	// 位置調整用
	//-------------------------
	[SerializeField][Heading("巣位置")]
	private string _hoge5;
	//私の巣
	[SerializeField]
	private GameObject playerNest1Pos;
	[SerializeField]
	private GameObject playerNest2Pos;
	[SerializeField]
	private GameObject playerNest3Pos;
	[SerializeField]
	private GameObject playerNestTwin1Pos;
	[SerializeField]
	private GameObject playerNestTwin2Pos;
	//敵の巣
	[SerializeField]
	private GameObject enemyNest1Pos;
	/// <summary>
	/// Enemy anchors 1 to 3 serve Normal and Triples stages by index, the Twin pair serves Doubles,
	/// and every other battle type uses anchor 1.
	/// </summary>
	[SerializeField]
	private GameObject enemyNest2Pos;
	[SerializeField]
	private GameObject enemyNest3Pos;
	[SerializeField]
	private GameObject enemyNestTwin1Pos;
	[SerializeField]
	private GameObject enemyNestTwin2Pos;
	[SerializeField][Label("ひよこ・敵のスケール調整")]
	private float charactorScalse = 1f;
	/// <summary>
	/// Scales each weapon after the slot's inherited scale is divided out, and is also handed to
	/// boss nests.
	/// </summary>
	[Label("武器のスケール調整")]
	[SerializeField]
	private float weaponScale = 1f;

	//ひよこ準備
	public void initializePlayer( BB_PlayerNestControl[] nestCtrl ) {

		// 巣と武器を取り去る
		foreach ( BB_PlayerNestControl playerNest in nestCtrl ) {
			// Every controller starts hidden and flagged broken, and the loop below reactivates
			// only the first prefab-count entries, so extra controllers stay hidden and broken.
			playerNest.gameObject.SetActive( false );
			playerNest.isBroken = true;
		}

		// ひよこの種類と巣の種類を取得
		NestStatusData nestData = Singleton<PlayerDataManager>.Instance.getNestStatus();
		NestTypeEnum nestType = nestData.nestPoint.type;
		int nestSize = nestData.nestPoint.size;
		
		// 巣を設置する
		BB_NestDamageSender[] prefFabs = Singleton<NestDataManager>.Instance.getBattleSceneNestPrefab( nestType,nestSize).nestPrefabs;
		for ( int i = 0; i < prefFabs.Length; i++ ) {
			// 生成元となるクラスを取得
			BB_PlayerNestControl nestCtrlClass = nestCtrl[i];

			//ひよこ巣の座標を指定位置にずらす
			if ( nestType == NestTypeEnum.Double ) {
				if ( i == 0 ) {
					nestCtrlClass.transform.position = playerNestTwin1Pos.transform.position;
					nestCtrlClass.transform.rotation = playerNestTwin1Pos.transform.rotation;
				} else {
					nestCtrlClass.transform.position = playerNestTwin2Pos.transform.position;
					nestCtrlClass.transform.rotation = playerNestTwin2Pos.transform.rotation;
				}
			} else {
				if ( i == 0 ) {
					nestCtrlClass.transform.position = playerNest1Pos.transform.position;
					nestCtrlClass.transform.rotation = playerNest1Pos.transform.rotation;
				} else if ( i == 1 ) {
					nestCtrlClass.transform.position = playerNest2Pos.transform.position;
					nestCtrlClass.transform.rotation = playerNest2Pos.transform.rotation;
				} else {
					nestCtrlClass.transform.position = playerNest3Pos.transform.position;
					nestCtrlClass.transform.rotation = playerNest3Pos.transform.rotation;
				}
			}

			//巣を生成
			BB_NestDamageSender nest = prefFabs[i];
			GameObject playerNest = Instantiate( nest.gameObject ) as GameObject;
			playerNest.tag = "PlayerNest";
			// Layer 11 is one of the two weapon layers the BB_Util laser traces cast against.
			playerNest.layer = 11;
			playerNest.transform.parent = nestCtrlClass.gameObject.transform;
			playerNest.transform.localPosition = Vector3.zero;
			playerNest.transform.localRotation = Quaternion.identity;

			//スケール計算
			Vector3 parentScale = nestCtrlClass.transform.localScale;
			Vector3 nestScale = playerNest.transform.localScale;
			nestScale.x *= parentScale.x;
			nestScale.y *= parentScale.y;
			playerNest.transform.localScale = nestScale;


			//これを呼ばないとComponentを取得で来ないみたい
			nestCtrlClass.gameObject.SetActive( true );

			//巣の初期化
			nestCtrlClass.initialize( playerNest , tackleTween , tackleReturnTween , i == 0 ? breakEffectPrefab :breakMinEffectPrefab );

			//ひよこに武器を差し込む
			WeaponTypeEnum[] weaponTypes = nestData.equipWeapons;
			// Each direct child of the nest is a weapon slot, and its BB_EquipEreaNo number
			// indexes equipWeapons; a slot whose entry is None stays empty.
			for ( int weaponCount = 0 ; weaponCount < playerNest.transform.childCount ; weaponCount++ ) {
				Transform weaponPos = playerNest.transform.GetChild( weaponCount );
				weaponPos.transform.localScale = Vector3.one;
				int no = weaponPos.GetComponent<BB_EquipEreaNo>().no;
				
				if ( weaponTypes[no] == WeaponTypeEnum.None ) {
					continue;
				}

				//武器を探す
				GameObject sprite = Singleton<WeaponDataManager>.Instance.getSpritePrefab( weaponTypes[no] );
				GameObject weaponClone = Instantiate( sprite.gameObject ) as GameObject;
				weaponClone.tag = "PlayerWeapon";
				weaponClone.layer = 11;
				weaponClone.transform.parent = weaponPos;
				weaponClone.transform.localPosition = Vector3.zero;
				weaponClone.transform.localRotation = Quaternion.identity;
				Vector3 sc = weaponPos.transform.lossyScale;
				// Dividing by the slot's world scale cancels the inherited scale, so the weapon's
				// world size is weaponScale times the controller scale: slot world x 4,
				// weaponScale 1 and controller x 2 give local 0.5 and world 2.
				weaponClone.transform.localScale = new Vector3( ( 1 / sc.x ) * weaponScale * parentScale.x ,( 1 / sc.y ) * weaponScale * parentScale.y , 0f );
				
				//武器の初期実行
				weaponClone.GetComponent<WE_IWeapon>().init( "PlayerWeapon" , nestCtrlClass );
			}

			//武器リストの初期化
			nestCtrlClass.setupWeaponList();

			//UIとの結びつけ
			//HPUI生成クラスを取得
			BB_WeaponHPUIs hpUIs = GameObject.FindGameObjectWithTag( "WeaponHPUI" ).GetComponent<BB_WeaponHPUIs>();
			// The weapons list is read only after setupWeaponList has run. An active object tagged
			// WeaponHPUI with BB_WeaponHPUIs must exist, because FindGameObjectWithTag finds only
			// active objects.
			foreach ( WE_IWeapon weapon in nestCtrlClass.weapons ) {
				hpUIs.addHPBar( weapon );
			}
 
			//エフェクトを開始
			nestCtrlClass.effectiveAuraWeapon(true);
		}

		// One chick is cloned after all nests are built; it goes only on the first controller,
		// whose charactor field points to it, and its rotation is not reset.
		GameObject hiyoko = Instantiate( hiyokoCharactor.gameObject ) as GameObject;
		nestCtrl[0].charactor = hiyoko.GetComponent<BB_Charactor>();
		hiyoko.transform.parent = nestCtrl[0].transform;
		hiyoko.transform.localPosition = Vector3.zero;
		hiyoko.transform.localScale = new Vector3( charactorScalse , charactorScalse , 0f );

	}//init

	//敵準備
	public void initializeEnemy( BB_EnemyNestControl[] nestCtrl , int stageNum ) {

		// 巣と武器を取り去る
		foreach ( BB_EnemyNestControl enemyNest in nestCtrl ) {
			enemyNest.gameObject.SetActive( false );
			enemyNest.isBroken = true;
		}

		//ステージデータから巣データ取得
		StageDataSO stage = Singleton<StageDataManager>.Instance.getStageData( stageNum );
		// Normal and unlisted types give one nest, Doubles and TournamentTow two, Triples and
		// TournamentThree three; stage.enemyPrefabs and nestCtrl need at least that many entries.
		int enemyNum = 1;
		switch ( stage.battleType ) {
			case StageBattleTypeEnum.Doubles:
			case StageBattleTypeEnum.TournamentTow:
				enemyNum = 2;
				break;
			case StageBattleTypeEnum.Triples:
			case StageBattleTypeEnum.TournamentThree:
				enemyNum = 3;
				break;
		}

		// 巣を設置する
		//全部の巣を表示
		for ( int i = 0; i < enemyNum ; i++ ) {
			// 生成元となるクラスを取得
			BB_EnemyNestControl nestCtrlClass = nestCtrl[i];

			//トーナメントでは2個目以降の巣は1個目の座標に設置
			if ( i > 0 ) {
				if ( stage.battleType == StageBattleTypeEnum.TournamentTow ||
					stage.battleType == StageBattleTypeEnum.TournamentThree ) {
					nestCtrlClass.transform.position = nestCtrl[0].transform.position;
				}
			}

			//敵の巣の座標を指定位置にずらす
			if ( stage.battleType == StageBattleTypeEnum.Doubles ) {
				if ( i == 0 ) {
					nestCtrlClass.transform.position = enemyNestTwin1Pos.transform.position;
					nestCtrlClass.transform.rotation = enemyNestTwin1Pos.transform.rotation;
				} else {
					nestCtrlClass.transform.position = enemyNestTwin2Pos.transform.position;
					nestCtrlClass.transform.rotation = enemyNestTwin2Pos.transform.rotation;
				}
			} else if ( stage.battleType == StageBattleTypeEnum.Normal ||
				stage.battleType == StageBattleTypeEnum.Triples ) {
				if ( i == 0 ) {
					nestCtrlClass.transform.position = enemyNest1Pos.transform.position;
					nestCtrlClass.transform.rotation = enemyNest1Pos.transform.rotation;
				} else if ( i == 1 ) {
					nestCtrlClass.transform.position = enemyNest2Pos.transform.position;
					nestCtrlClass.transform.rotation = enemyNest2Pos.transform.rotation;
				} else {
					nestCtrlClass.transform.position = enemyNest3Pos.transform.position;
					nestCtrlClass.transform.rotation = enemyNest3Pos.transform.rotation;
				}
			} else {
				// Tournament stages fall through to here, so each of their nests lands on enemy
				// anchor 1.
				nestCtrlClass.transform.position = enemyNest1Pos.transform.position;
				nestCtrlClass.transform.rotation = enemyNest1Pos.transform.rotation;
			}

			//巣を生成
			BB_EnemyStatusData nestData = stage.enemyPrefabs[i];
			GameObject enemyNest = Instantiate( nestData.gameObject ) as GameObject;
			
			enemyNest.tag = "EnemyNest";
			enemyNest.layer = 12;
			enemyNest.transform.parent = nestCtrlClass.gameObject.transform;
			enemyNest.transform.localPosition = Vector3.zero;
			// The enemy nest keeps its prefab's local rotation, while player nests are reset to
			// identity.
			enemyNest.transform.localRotation = nestData.transform.localRotation;

			//スケール計算
			Vector3 parentScale = nestCtrlClass.transform.localScale;
			Vector3 nestScale = enemyNest.transform.localScale;
			nestScale.x *= parentScale.x;
			nestScale.y *= parentScale.y;
			enemyNest.transform.localScale = nestScale;


			//巣の初期化
			GameObject breakEffect = breakEffectPrefab;
			// For example, in TournamentThree, indices 0 and 1 get the small effect and index 2
			// gets the large one.
			if ( stage.battleType == StageBattleTypeEnum.TournamentTow ) {
				if ( i == 0 ) {
					breakEffect = breakMinEffectPrefab;
				}
			} else if ( stage.battleType == StageBattleTypeEnum.TournamentThree ) {
				if ( i == 0 || i == 1 ) {
					breakEffect = breakMinEffectPrefab;
				}
			}

			//これを呼ばないとComponentを取得で来ないみたい
			nestCtrlClass.gameObject.SetActive( true );

			//巣の初期化
			nestCtrlClass.initialize( enemyNest , tackleTween , tackleReturnTween , breakEffect );

			//敵の武器を設定する
			foreach ( Transform weaponPos in enemyNest.transform ) {
				// Enemy weapons already sit in the prefab's slots, so nothing is cloned. The first
				// child of each slot is retagged and scaled by the player formula, its position is
				// kept, and empty slots are skipped.
				weaponPos.transform.localScale = Vector3.one;
				if ( weaponPos.childCount == 0 ) {
					continue;
				}
				GameObject weaponClone = weaponPos.GetChild( 0 ).gameObject;
				weaponClone.tag = "EnemyWeapon";
				weaponClone.layer = 12;
				weaponClone.transform.localRotation = Quaternion.identity;
				Vector3 sc = weaponPos.transform.lossyScale;
				weaponClone.transform.localScale = new Vector3( (1/sc.x) * weaponScale * parentScale.x , ( 1 / sc.y ) * weaponScale * parentScale.y , 0f );
				
				//武器の初期実行
				weaponClone.GetComponent<WE_IWeapon>().init( "EnemyWeapon" , nestCtrlClass );
			}

			//武器リストの初期化
			nestCtrlClass.setupWeaponList();

			//UIとの結びつけ
			//HPUI生成クラスを取得
			BB_WeaponHPUIs hpUIs = GameObject.FindGameObjectWithTag( "WeaponHPUI" ).GetComponent<BB_WeaponHPUIs>();
			foreach ( WE_IWeapon weapon in nestCtrlClass.weapons ) {
				hpUIs.addHPBar( weapon );
			}

			//エフェクトを開始
			nestCtrlClass.effectiveAuraWeapon(true);

			//ボスならイベントを開始する
			BB_Boss boss = enemyNest.GetComponent<BB_Boss>();
			// The boss setup runs only for nests whose root carries BB_Boss, and only after the
			// weapons, HP bars and aura are ready.
			if ( boss != null ) {
				boss.initialize( nestCtrlClass , weaponScale );
			}
			
			//生成
			GameObject enemyNestChildren = Instantiate( stage.charactorSprite.gameObject ) as GameObject;
			nestCtrlClass.charactor = enemyNestChildren.GetComponent<BB_Charactor>();
			enemyNestChildren.transform.parent = nestCtrlClass.transform;
			enemyNestChildren.transform.localPosition = Vector3.zero;
			enemyNestChildren.transform.localScale = new Vector3( charactorScalse , charactorScalse , 0f );

			//トーナメントでは2個目以降の巣はactiveをfalse
			if ( i > 0 ) {
				// Later tournament nests are fully built and then hidden. Hiding them also makes
				// their HP bars destroy themselves on the next Update, since BB_WeaponHP removes
				// any bar whose weapon is inactive in the hierarchy.
				if ( stage.battleType == StageBattleTypeEnum.TournamentTow ||
					stage.battleType == StageBattleTypeEnum.TournamentThree ) {
					nestCtrlClass.gameObject.SetActive( false );
				}
			}
		}//for
	}//init

	/// <summary>
	/// Draws a yellow wire sphere of radius 1 at each of the ten anchors, so every anchor field
	/// must be assigned.
	/// </summary>
	void OnDrawGizmos() {
		Gizmos.color = Color.yellow;

		//自分の巣
		Gizmos.DrawWireSphere( playerNest1Pos.transform.position , 1f );
		Gizmos.DrawWireSphere( playerNest2Pos.transform.position , 1f );
		Gizmos.DrawWireSphere( playerNest3Pos.transform.position , 1f );
		Gizmos.DrawWireSphere( playerNestTwin1Pos.transform.position , 1f );
		Gizmos.DrawWireSphere( playerNestTwin2Pos.transform.position , 1f );
		
		//敵の巣
		Gizmos.DrawWireSphere( enemyNest1Pos.transform.position , 1f );
		Gizmos.DrawWireSphere( enemyNest2Pos.transform.position , 1f );
		Gizmos.DrawWireSphere( enemyNest3Pos.transform.position , 1f );
		Gizmos.DrawWireSphere( enemyNestTwin1Pos.transform.position , 1f );
		Gizmos.DrawWireSphere( enemyNestTwin2Pos.transform.position , 1f );
		
		Gizmos.color = Color.white;
	}
}
