using UnityEngine;
using Xunit;

// J07 Battle: GameController.gotoBattleScene -> BattleManager.init(1) with stage 1's enemy (GameScenes
// Battle): weapons fire, bullets break a weapon and a nest, and the side left without nests loses;
// pause, retire and the speed toggle.
public class J07_Battle : HostTest
{
	[Fact]
	public void J07_Battle_WonFromInitToResult()
	{
		BattleManager battle = BattleRun.Enter(BattleRun.Boot());
		BB_PlayerNestControl player = battle.getPlayerNestControl()[0];
		BB_EnemyNestControl enemy = battle.getEnemyNestControl()[0];
		// The player's circle nest with the saved machine gun; stage 1's nest with its own gun.
		Assert.Equal(1040f, player.maxHP);
		Assert.Equal(WeaponTypeEnum.MachineGun_A, Assert.Single(player.weapons).type);
		Assert.False(battle.getPlayerNestControl()[1].gameObject.activeSelf);
		WE_IWeapon enemyGun = Assert.Single(enemy.weapons);
		Assert.Equal(5f, enemyGun.hp, 3);
		Assert.Equal(10f, enemy.HP);
		Transform enemyNest = HostTools.Get<GameObject>(enemy, "nestObj").transform;

		// The gun's first shot breaks the enemy's gun, the next its nest; meanwhile the nest turns.
		Assert.True(EngineHost.StepUntil(() => enemyGun == null, 60));
		Assert.Equal(1, enemy.breakWeaponCount);
		Assert.InRange(enemyNest.localRotation.eulerAngles.z, 1f, 10f);
		Assert.True(EngineHost.StepUntil(() => battle.battleEnd, 60));
		Assert.True(enemy.isBroken);
		Assert.False(enemy.gameObject.activeSelf);
		Assert.Equal(1040f, player.HP);

		// The result shows after the wait: a perfect first clear.
		Assert.True(EngineHost.StepUntil(() => BattleRun.Shown(battle, "winWindow"), 120));
		Assert.False(BattleRun.Shown(battle, "loseWindow"));
		BattleWinWindow win = HostTools.Get<BattleWinWindow>(battle, "winWindow");
		Assert.Equal("100%", HostTools.Get<BattleWinWindow.WindowItem>(win, "HPItem").scoreLabel.text);
		Assert.Equal("100%", HostTools.Get<BattleWinWindow.WindowItem>(win, "brakeItem").scoreLabel.text);
		Assert.Equal("GET NEW WEAPON", HostTools.Get<UILabel>(win, "okButtonLabel").text);
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}

	[Fact]
	public void J07_Battle_LostFromInitToResult()
	{
		GameController gc = BattleRun.Boot();
		// A strong enemy: it fires first, and one shot takes more than the nest's 1040 HP.
		BB_EnemyStatusData strong = Resources.Load<BB_EnemyStatusData>("Prefabs/Enemy/Nest/Stage01_1");
		strong.weaponATKRate = 200f;
		strong.weaponFirstATKRate = 0.3f;
		BattleManager battle = BattleRun.Enter(gc);
		BB_PlayerNestControl player = battle.getPlayerNestControl()[0];

		Assert.True(EngineHost.StepUntil(() => battle.battleEnd, 60));
		Assert.True(player.isBroken);
		Assert.False(player.gameObject.activeSelf);
		Assert.False(battle.getEnemyNestControl()[0].isBroken);

		Assert.True(EngineHost.StepUntil(() => BattleRun.Shown(battle, "loseWindow"), 120));
		Assert.False(BattleRun.Shown(battle, "winWindow"));
		BattleLoseWindow lose = HostTools.Get<BattleLoseWindow>(battle, "loseWindow");
		Assert.True(HostTools.Get<UILabel>(lose, "resonHPLabel").gameObject.activeSelf);
		Assert.False(HostTools.Get<UILabel>(lose, "resonNoWeaponLabel").gameObject.activeSelf);
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}

	[Fact]
	public void J07_Battle_PauseRetireAndSpeed()
	{
		BattleManager battle = BattleRun.Enter(BattleRun.Boot());
		GameObject pause = HostTools.Get<GameObject>(battle, "pauseWindow");
		GameObject retire = HostTools.Get<GameObject>(battle, "retireConfirmWindow");

		Tap(battle, "PauseButton");
		Assert.True(pause.activeSelf);
		// Retire closes the pause window; the back key cancels the retire dialog.
		Tap(battle, "PauseWindow/RetireButton");
		Assert.False(pause.activeSelf);
		Assert.True(retire.activeSelf);
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Step();
		Assert.False(retire.activeSelf);

		// The speed toggle goes between the normal and the fast speed.
		Assert.Equal(1f, Time.timeScale);
		Assert.True(battle.gameSpeedChange());
		Assert.Equal(1.5f, Time.timeScale);
		Assert.False(battle.gameSpeedChange());
		Assert.Equal(1f, Time.timeScale);

		// Retiring at fast speed leaves at normal speed, back to stage select without a result.
		battle.gameSpeedChange();
		battle.retireButtonTouched();
		Tap(battle, "RetireConfirmWindow/ConfirmButton");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(EngineHost.StepUntil(() => GameHost.IsShown("StageSelect"), 300));
		Assert.True(battle == null);
		Assert.Equal(0, Singleton<StageDataManager>.Instance.getStageClearData(1).winCount);
		Assert.Equal(0, Singleton<StageDataManager>.Instance.getStageClearData(1).loseCout);
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}
}

// Battles fought from start to end: each weapon family in turn against stage 1's nest, and each battle
// type (stages 6, 12, 32, 10, 16) with the enemy's nests and the player's nest of as many parts.
public class J07_BattleKinds : HostTest
{
	public static TheoryData<WeaponTypeEnum> Families()
	{
		var all = new TheoryData<WeaponTypeEnum>();
		foreach (WeaponTypeEnum type in System.Enum.GetValues(typeof(WeaponTypeEnum)))
			if (type.ToString().EndsWith("_A")) all.Add(type);
		return all;
	}

	// The family's weapon on top facing stage 1's nest, a machine gun on the side so that a nest
	// without an attack weapon fights on; the enemy's gun holds (100 HP), stops turning, fires first
	// after 4 s and then twice as often, and breaks the nest at a hit.
	[Theory]
	[MemberData(nameof(Families))]
	public void J07_Battle_EachWeaponFamilyFoughtToTheEnd(WeaponTypeEnum type)
	{
		GameController gc = BattleRun.Boot();
		WeaponDataManager weapons = Singleton<WeaponDataManager>.Instance;
		weapons.getNewWeapon(weapons.createRandomWeapon(type, 1, 1));
		Singleton<PlayerDataManager>.Instance.changeWeapon(0, type);
		Singleton<PlayerDataManager>.Instance.changeWeapon(1, WeaponTypeEnum.MachineGun_A);
		BB_EnemyStatusData enemy = Resources.Load<BB_EnemyStatusData>("Prefabs/Enemy/Nest/Stage01_1");
		enemy.rollSpeed = 0f;
		enemy.weaponHPRate = 1f;
		enemy.weaponATKRate = 100f;
		enemy.weaponASPDRate = 0.5f;
		enemy.weaponFirstATKRate = 4f;
		BattleManager battle = BattleRun.Enter(gc);
		Assert.Equal(type, battle.getPlayerNestControl()[0].weapons[0].type);

		Assert.True(EngineHost.StepUntil(() => battle.battleEnd, 300));
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}

	// Each stage's nests with their drop weapon, made to break at a shot each, face the player's nest of
	// as many parts (Circle, Double, Triple; its HP shared out) with a machine gun in every slot; the
	// player wins, and the shots that miss have left the field when the result shows.
	[Theory]
	[InlineData(6, NestTypeEnum.Circle, 1040f)]   // Normal
	[InlineData(12, NestTypeEnum.Double, 572f)]  // Doubles
	[InlineData(32, NestTypeEnum.Triple, 416f)]  // Triples
	[InlineData(10, NestTypeEnum.Circle, 1040f)]  // a boss
	[InlineData(16, NestTypeEnum.Circle, 1040f)]  // a tournament of two
	public void J07_Battle_EachBattleTypeSteppedToItsResult(int stage, NestTypeEnum shape, float hp)
	{
		GameController gc = BattleRun.Boot();
		PlayerDataManager player = Singleton<PlayerDataManager>.Instance;
		player.changeShape(shape);
		for (int no = 0; no < 3; no++)
			player.changeWeapon(no, WeaponTypeEnum.MachineGun_A);
		StageDataSO data = Singleton<StageDataManager>.Instance.getStageData(stage);
		foreach (BB_EnemyStatusData nest in data.enemyPrefabs)
		{
			nest.HP = 1;
			nest.weaponHPRate = 0.01f;
		}
		BattleManager battle = BattleRun.Enter(gc, stage);
		int parts = shape == NestTypeEnum.Double ? 2 : shape == NestTypeEnum.Triple ? 3 : 1;
		int shown = data.battleType == StageBattleTypeEnum.Doubles ? 2 : data.battleType == StageBattleTypeEnum.Triples ? 3 : 1;
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(i < parts, battle.getPlayerNestControl()[i].gameObject.activeSelf);
			Assert.Equal(i < parts ? hp : 0f, battle.getPlayerNestControl()[i].HP);
			Assert.Equal(i < shown, battle.getEnemyNestControl()[i].gameObject.activeSelf);
		}
		Assert.All(battle.getEnemyNestControl()[..data.enemyPrefabs.Length], e => Assert.Equal(data.dropWeapon, Assert.Single(e.weapons).type));
		Assert.Equal(data.boss, HostTools.Get<GameObject>(battle.getEnemyNestControl()[0], "nestObj").GetComponent<BB_Boss>() != null);

		Assert.True(EngineHost.StepUntil(() => battle.battleEnd, 600));
		Assert.All(battle.getEnemyNestControl()[..data.enemyPrefabs.Length], e => Assert.True(e.isBroken));
		Assert.True(EngineHost.StepUntil(() => BattleRun.Shown(battle, "winWindow"), 120));
		Assert.Equal(1, GameObject.Find("BulletPool").transform.childCount);
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}
}

// The weapon rules a battle rests on: a nest's weapon bonuses, reflected lasers, the lock-on turret's
// turn and thunder's waiting shot.
public class J07_BattleWeaponRules : HostTest
{
	// A nest's weapon ATK bonus raises a weapon's attack, not its HP.
	[Fact]
	public void J07_Battle_NestsATKBonusLeavesWeaponHP()
	{
		GameController gc = BattleRun.Boot();
		PlayerDataManager player = Singleton<PlayerDataManager>.Instance;
		player.DebugChangeLv(Constants.Setting.LV_MAX);
		Assert.Equal(PlayerDataManager.ChangeStatusResultEnum.OK, player.changeWeaponATK(true));
		WE_IWeapon gun = BattleRun.Enter(gc).getPlayerNestControl()[0].weapons[0];
		Assert.Equal(gun.base_hp, gun.maxhp, 3);
	}

	// A laser that reflects off a barrier 2.9 ahead goes on for what is left of its range of 10.
	[Fact]
	public void J07_Battle_ReflectedLaserKeepsItsRange()
	{
		GameObject go = HostTools.Child(null, "Barrier", "PlayerWeapon");
		go.layer = 11;
		go.transform.position = new Vector3(0f, 3f, 0f);
		go.AddComponent<BoxCollider2D>().size = new Vector2(2f, 0.2f);
		go.AddComponent<WE_IWeapon>().type = WeaponTypeEnum.Barrier_A;
		BB_Util.ReflectResult through = BB_Util.compReflectLaser.compLaserFirstTargetThrough(new Vector2(0f, 0f), new Vector2(0f, 1f), 10f, 0, "EnemyBullet");
		BB_Util.ReflectResult laser = BB_Util.compReflectLaser.compLaser(new Vector2(0f, 0f), new Vector2(0f, 1f), 10f, 0);
		foreach (BB_Util.ReflectResult r in new[] { through, laser })
		{
			Assert.Equal(3, r.reflectPoint.Count);
			Assert.Equal(2.8f - 7.1f, r.reflectPoint[2].y, 3);
		}
	}

	// The turret turns the short way to a target behind it on the left: from 350 up to 353, not down.
	[Fact]
	public void J07_Battle_LockonTurnsTheShortWay()
	{
		GameController gc = BattleRun.Boot();
		Singleton<WeaponDataManager>.Instance.getNewWeapon(Singleton<WeaponDataManager>.Instance.createRandomWeapon(WeaponTypeEnum.Missile_A, 1, 1));
		Singleton<PlayerDataManager>.Instance.changeWeapon(0, WeaponTypeEnum.Missile_A);
		Resources.Load<BB_EnemyStatusData>("Prefabs/Enemy/Nest/Stage01_1").rollSpeed = 0f;
		WE_IWeapon turret = BattleRun.Enter(gc).getPlayerNestControl()[0].weapons[0];
		Transform sprite = HostTools.Get<SpriteRenderer>(turret, "rollingSprite").transform;
		turret.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
		foreach (GameObject nest in GameObject.FindGameObjectsWithTag("EnemyNest"))
			nest.transform.position = turret.transform.position + Quaternion.Euler(0f, 0f, -170f) * new Vector3(3f, 0f, 0f);
		sprite.rotation = Quaternion.Euler(0f, 0f, 350f);
		EngineHost.Step();
		Assert.Equal(353f, sprite.rotation.eulerAngles.z, 0);
	}

	// Thunder's waiting shot shrinks away after its life time, 0.05 a frame.
	[Fact]
	public void J07_Battle_ThunderWaitShotShrinksAway()
	{
		WE_IWeapon gun = BattleRun.Enter(BattleRun.Boot()).getPlayerNestControl()[0].weapons[0];
		WE_IBullet shot = ((GameObject)Object.Instantiate(Resources.Load<GameObject>("Host/Battle/ThunderWaitBullet"))).GetComponent<WE_IBullet>();
		shot.init(gun);
		HostTools.Set(shot, "lifeTime", 0f);
		EngineHost.Step();
		Assert.True(shot != null && shot.gameObject.activeSelf);
		Assert.Equal(0.95f, shot.transform.localScale.x, 3);
		Assert.True(EngineHost.StepUntil(() => shot == null || !shot.gameObject.activeSelf, 30));
	}
}

// Reaches a battle as the game does, as a returning player (the tutorial over): boot, stage select,
// the stage's battle start, then GameController.gotoBattleScene.
public static class BattleRun
{
	public static GameController Boot()
	{
		LaterRun.ToStageSelect(false);
		return Singleton<GameController>.Instance;
	}

	// From stage select into a stage's battle; returns once the start telop has ended.
	public static BattleManager Enter(GameController gc, int stage = 1)
	{
		gc.gotoBattleStartScene(stage);
		Assert.True(EngineHost.StepUntil(() => GameHost.IsShown("BattleStartting"), 600));
		gc.gotoBattleScene();
		BattleManager battle = null;
		Assert.True(EngineHost.StepUntil(() => {
			GameObject go = GameObject.FindGameObjectWithTag(TagName.BattleManager);
			battle = go != null ? go.GetComponent<BattleManager>() : null;
			return battle != null && battle.battleStart;
		}, 600));
		return battle;
	}

	// A result window of BattleManager, by its field name, is open.
	public static bool Shown(BattleManager battle, string window)
	{
		return HostTools.Get<Component>(battle, window).gameObject.activeSelf;
	}
}
