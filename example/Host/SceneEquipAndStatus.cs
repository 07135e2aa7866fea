// The EquipAndStatus scene as its scene file would hold it: the root tagged SceneManager with the
// EquipStatusManager, the equip and status views, a drag icon per weapon type, the place of the nest
// (its prefab holds the slots), the status and shape buttons, the cost display and the point-lack
// error. Blank widgets stand for art.
using System;
using UnityEngine;
using static HostTools;
using static GameHost;

public static partial class GameScenes
{
	public static void EquipAndStatus()
	{
		GameObject root = Child(null, "EquipAndStatus", "SceneManager");
		EquipStatusManager manager = root.AddComponent<EquipStatusManager>();
		UICenterOnChild scroll = Child<UICenterOnChild>(root, "SwitchScroll");
		GameObject equipView = Child(scroll.gameObject, "EquipView");
		GameObject statusView = Child(scroll.gameObject, "StatusView");
		Set(manager, "switchScroll", scroll);
		Set(manager, "equipViewContainer", equipView.AddComponent<UICenterOnClick>());
		Set(manager, "statusViewContainer", statusView.AddComponent<UICenterOnClick>());
		Set(manager, "costErrorMessage", ErrorBoard(root, "CostError"));
		Set(manager, "switchViewSE", SE_TAG.EQUIP_SLIDE);
		Set(manager, "equipSE", SE_TAG.WEAPON_ATTACH);
		Set(manager, "unequipSE", SE_TAG.WEAPON_REMOVE);
		Set(manager, "pointUpSE", SE_TAG.STATUS_UP);
		Set(manager, "pointDownSE", SE_TAG.STATUS_DOWN);
		Set(manager, "nestChangeSE", SE_TAG.NEST_CHANGE);
		Set(manager, "pointLackSE", SE_TAG.POINT_OVER);

		Set(manager, "nestRoot", Child(equipView, "Nest"));
		GameObject weaponList = Child(equipView, "WeaponList");
		foreach (WeaponTypeEnum type in Enum.GetValues(typeof(WeaponTypeEnum)))
			if (type != WeaponTypeEnum.None)
				Child<ES_EquipDragItem>(weaponList, type.ToString()).type = type;
		foreach (NestTypeEnum shape in Enum.GetValues(typeof(NestTypeEnum)))
		{
			GameObject button = Child<UIButton>(equipView, "Shape" + shape).gameObject;
			Set(button.AddComponent<ES_ChangeShapeButton>(), "type", shape);
		}

		foreach (ChangeStatusType type in Enum.GetValues(typeof(ChangeStatusType)))
			foreach (bool isUp in new[] { true, false })
			{
				ES_ChangeStatusButton button = Child<ES_ChangeStatusButton>(statusView, type + (isUp ? "Up" : "Down"));
				Set(button, "type", type);
				Set(button, "isUp", isUp);
			}
		ES_StatusPerformanceDisp disp = Child<ES_StatusPerformanceDisp>(statusView, "PerformanceDisp");
		foreach (string label in new[] { "titleLabel", "descriptLabel", "costLabel", "nestSizeDownLabel", "nestSizeUpLabel",
			"nestHPDownLabel", "nestHPUpLabel", "weaponAtkDownLabel", "weaponAtkUpLabel", "weaponHPDownLabel", "weaponHPUpLabel",
			"rollSpeedDownLabel", "rollSpeedUpLabel" })
			Set(disp, label, Child<UILabel>(disp.gameObject, label));
	}

	// The equip screen's nest prefab of a size (NestDataManager): 2 + size slots, each with its icon root.
	public static void EquipNestSlots(GameObject nest, int size)
	{
		for (int no = 0; no < 2 + size; no++)
		{
			ES_EquipDropErea slot = Child<ES_EquipDropErea>(nest, "Slot" + no);
			slot.no = no;
			Set(slot, "iconRoot", Child<UIWidget>(slot.gameObject, "Icon"));
		}
	}
}
