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

		// A weapon dragged onto slot 1, another tapped then its slot tapped; the slots show them.
		GameObject cannon = Part(manager, "SwitchScroll/EquipView/WeaponList/Cannon_A");
		EngineHost.Send(cannon, "OnDragStart");
		EngineHost.Send(cannon, "OnDrag", new Vector2(0f, 50f));
		EngineHost.Send(Part(manager, "SwitchScroll/EquipView/Slot1"), "OnDrop", cannon);
		EngineHost.Send(cannon, "OnDragEnd");
		Assert.Equal(Vector3.zero, cannon.transform.localPosition);
		EngineHost.Send(Part(manager, "SwitchScroll/EquipView/WeaponList/Missile_A"), "OnClick");
		EngineHost.Send(Part(manager, "SwitchScroll/EquipView/Slot2"), "OnClick");
		Assert.Equal(new[] { WeaponTypeEnum.MachineGun_A, WeaponTypeEnum.Cannon_A, WeaponTypeEnum.Missile_A }, Player.getNestStatus().equipWeapons);
		EngineHost.Step();
		Assert.Equal(1, Part(manager, "SwitchScroll/EquipView/Slot1/Icon").transform.childCount);

		// Delete, then a slot tapped: the weapon comes out.
		manager.deleteButtonPushed();
		EngineHost.Send(Part(manager, "SwitchScroll/EquipView/Slot1"), "OnClick");
		Assert.Equal(WeaponTypeEnum.None, Player.getNestStatus().equipWeapons[1]);
		EngineHost.Step();
		Assert.Equal(0, Part(manager, "SwitchScroll/EquipView/Slot1/Icon").transform.childCount);

		// The shape, free of points.
		EngineHost.Send(Part(manager, "SwitchScroll/EquipView/ShapeTriangle"), "OnClick");
		Assert.Equal(NestTypeEnum.Triangle, Player.getNestPointData().type);
		ES_StatusPerformanceDisp disp = Part(manager, "SwitchScroll/StatusView/PerformanceDisp").GetComponent<ES_StatusPerformanceDisp>();
		Assert.Equal("トライアングル", Get<UILabel>(disp, "titleLabel").text);

		// Level 1 gives one point: HP 0 -> 1 costs it, 1 -> 2 is refused with the point-lack board.
		manager.switchViewButtonPushed();
		Assert.True(help.isShowHelp());
		EngineHost.Send(Part(manager, "SwitchScroll/StatusView/HPUp"), "OnClick");
		Assert.Equal(1, Player.getNestPointData().HP);
		Assert.Equal("+2", Get<UILabel>(disp, "nestHPUpLabel").text);
		EngineHost.Send(Part(manager, "SwitchScroll/StatusView/HPUp"), "OnClick");
		Assert.Equal(1, Player.getNestPointData().HP);
		Assert.True(Get<ErrorMessageBoard>(manager, "costErrorMessage").gameObject.activeSelf);
		Assert.Equal("COST 2", Get<UILabel>(disp, "costLabel").text);
		EngineHost.Send(Part(manager, "SwitchScroll/StatusView/HPDown"), "OnClick");
		Assert.Equal(0, Player.getNestPointData().HP);
		Assert.Equal("+1", Get<UILabel>(disp, "nestHPUpLabel").text);
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}
}
