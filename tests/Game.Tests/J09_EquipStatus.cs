using UnityEngine;
using Xunit;
using static HostTools;

// J09 Equip and status: weapons into and out of the nest's slots, the nest's shape, status points.
public class J09_EquipStatus : HostTest
{
	static PlayerDataManager Player { get { return Singleton<PlayerDataManager>.Instance; } }

	static GameObject Part(EquipStatusManager manager, string path)
	{
		return manager.transform.FindChild(path).gameObject;
	}

	// The main frame's equip button; the first visit shows the two equip help pages.
	static EquipStatusManager ToEquip()
	{
		LaterRun.ToStageSelect();
		LaterRun.MainFrame().equipBtnClicked();
		Assert.True(LaterRun.MovedTo("EquipAndStatus"));
		return LaterRun.Screen<EquipStatusManager>();
	}

	// A slot of the nest the screen shows.
	static GameObject Slot(EquipStatusManager manager, int no)
	{
		return Get<GameObject>(manager, "nestObj").transform.FindChild("Slot" + no).gameObject;
	}

	static GameObject Item(EquipStatusManager manager, string weapon)
	{
		return Part(manager, "SwitchScroll/EquipView/WeaponList/" + weapon);
	}

	[Fact]
	public void J09_EquipStatus_EquipShapeAndStatus()
	{
		EquipStatusManager manager = ToEquip();
		HelpWindow help = Singleton<HelpWindow>.Instance;
		Assert.True(EngineHost.StepUntil(() => help.isShowHelp(), 60));
		help.hide();
		EngineHost.Step();
		Assert.True(Get<GameObject[]>(help, "helps")[(int)HelpEnum.EquipHelp2].activeSelf);
		help.hide();
		Assert.True(GameFlagState.Instance.getFlag(GameFlagEnum.FirstEquipView));

		// Only the weapons had are offered; two got are offered on the next visit.
		Assert.True(Item(manager, "MachineGun_A").activeSelf);
		Assert.False(Item(manager, "Cannon_A").activeSelf);
		foreach (WeaponTypeEnum type in new[] { WeaponTypeEnum.Cannon_A, WeaponTypeEnum.Missile_A })
			Singleton<WeaponDataManager>.Instance.getNewWeapon(new EquipWeaponData(type, true, 1, 1, 1, 1));
		manager.returnButtonPushed();
		Assert.True(LaterRun.MovedTo("StageSelect"));
		LaterRun.MainFrame().equipBtnClicked();
		Assert.True(LaterRun.MovedTo("EquipAndStatus"));
		Assert.True(Item(manager, "Cannon_A").activeSelf);

		// A weapon dragged onto slot 1, another tapped then its slot tapped; the slots show them.
		GameObject cannon = Item(manager, "Cannon_A");
		EngineHost.Send(cannon, "OnDragStart");
		EngineHost.Send(cannon, "OnDrag", new Vector2(0f, 50f));
		EngineHost.Send(Slot(manager, 1), "OnDrop", cannon);
		EngineHost.Send(cannon, "OnDragEnd");
		Assert.Equal(Vector3.zero, cannon.transform.localPosition);
		EngineHost.Send(Item(manager, "Missile_A"), "OnClick");
		EngineHost.Send(Slot(manager, 2), "OnClick");
		Assert.Equal(new[] { WeaponTypeEnum.MachineGun_A, WeaponTypeEnum.Cannon_A, WeaponTypeEnum.Missile_A }, Player.getNestStatus().equipWeapons);
		EngineHost.Step();
		Assert.Equal(1, Slot(manager, 1).transform.FindChild("Icon").childCount);

		// Delete, then slots tapped: the weapons come out.
		manager.deleteButtonPushed();
		EngineHost.Send(Slot(manager, 1), "OnClick");
		EngineHost.Send(Slot(manager, 2), "OnClick");
		Assert.Equal(WeaponTypeEnum.None, Player.getNestStatus().equipWeapons[1]);
		EngineHost.Step();
		Assert.Equal(0, Slot(manager, 1).transform.FindChild("Icon").childCount);

		// The shape, free of points.
		EngineHost.Send(Part(manager, "SwitchScroll/EquipView/ShapeTriangle"), "OnClick");
		Assert.Equal(NestTypeEnum.Triangle, Player.getNestPointData().type);
		ES_StatusPerformanceDisp disp = Part(manager, "SwitchScroll/StatusView/PerformanceDisp").GetComponent<ES_StatusPerformanceDisp>();
		Assert.Equal("トライアングル", Get<UILabel>(disp, "titleLabel").text);

		// Level 1's one point cannot pay 2 for HP 1 -> 2: refused with the point-lack board.
		manager.switchViewButtonPushed();
		Assert.True(help.isShowHelp());
		EngineHost.Send(Part(manager, "SwitchScroll/StatusView/HPUp"), "OnClick");
		Assert.Equal(1, Player.getNestPointData().HP);
		Assert.True(Get<ErrorMessageBoard>(manager, "costErrorMessage").gameObject.activeSelf);
		Assert.Equal("COST 2", Get<UILabel>(disp, "costLabel").text);
		EngineHost.Send(Part(manager, "SwitchScroll/StatusView/HPDown"), "OnClick");
		Assert.Equal(1, Player.getNestPointData().HP);

		// Level 4: size 2 shows a nest with a fourth slot that takes a weapon; weapon HP 2.
		Player.DebugChangeLv(4);
		EngineHost.Send(Part(manager, "SwitchScroll/StatusView/SizeUp"), "OnClick");
		EngineHost.Send(Part(manager, "SwitchScroll/StatusView/WeaponHPUp"), "OnClick");
		manager.switchViewButtonPushed();
		EngineHost.Send(Item(manager, "MachineGun_A"), "OnClick");
		EngineHost.Send(Slot(manager, 3), "OnClick");
		Assert.Equal(new[] { WeaponTypeEnum.MachineGun_A, WeaponTypeEnum.None, WeaponTypeEnum.None, WeaponTypeEnum.MachineGun_A }, Player.getNestStatus().equipWeapons);

		// The battle nest carries both guns; their HP is raised by the weapon-HP points, not by ATK's.
		manager.returnButtonPushed();
		Assert.True(LaterRun.MovedTo("StageSelect"));
		BB_PlayerNestControl nest = BattleRun.Enter(GameController.Instance).getPlayerNestControl()[0];
		Assert.Equal(2, nest.weapons.Count);
		float hp = Singleton<WeaponDataManager>.Instance.getEquipWeaponData(WeaponTypeEnum.MachineGun_A).hp;
		Assert.Equal(hp * 1.125f, nest.weapons[1].hp, 3);
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}
}
