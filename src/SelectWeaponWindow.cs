/*
 * Fills two identical panels, one for the old weapon and one for the new, and then activates the
 * window and plays its opening tweens. Each panel gets a fresh copy of the weapon type's atlas
 * prefab as its icon, placed one depth above the icon root. Its attack, HP and speed bars come
 * from WeaponDataManager's display values. For the three aura types, a label gives the aura's
 * effect as a percentage.
 */
using UnityEngine;

/// <summary>
/// Shows the owned weapon beside the newly won one of the same type, each as GetWeaponWindow shows
/// one. Its two buttons call BattleManager's selectOldWeaponButtonTouched / selectNewWeaponButtonTouched.
/// </summary>
public class SelectWeaponWindow : MonoBehaviour {

	[System.Serializable]
	public class WeaponItem {
		public UIWidget iconRoot;
		public UILabel rankLabel;
		public UISlider atkSlider;
		public UISlider hpSlider;
		public UISlider aspdSlider;
		public UILabel auraLabel;
	}

	[SerializeField, Label("ウィンドウ表示Tween")] private UITweener[] tweens = new UITweener[0];
	[SerializeField, Label("今の武器")] private WeaponItem oldItem = new WeaponItem();
	[SerializeField, Label("新しい武器")] private WeaponItem newItem = new WeaponItem();
	[SerializeField, Label("アイコンスケール")] private float iconScale = 0.5f;

	public void init(EquipWeaponData oldWeapon, EquipWeaponData newWeapon) {
		dispWeapon(oldItem, oldWeapon);
		dispWeapon(newItem, newWeapon);
		// The window is activated only after both panels are filled.
		gameObject.SetActive(true);

		foreach (UITweener tween in tweens) {
			tween.PlayForward();
		}
	}

	private void dispWeapon(WeaponItem item, EquipWeaponData data) {
		WeaponDataManager manager = Singleton<WeaponDataManager>.Instance;
		UISprite atlasObj = manager.getAtlasPrefab(data.type);
		// 前回のアイコンを消してから追加する
		foreach (Transform child in item.iconRoot.transform) {
			// Destroy takes effect at the end of the frame, so removing children here does not
			// disturb the loop over them.
			Destroy(child.gameObject);
		}
		GameObject iconObj = NGUITools.AddChild(item.iconRoot.gameObject, atlasObj.gameObject);
		NGUITools.AdjustDepth(iconObj, item.iconRoot.depth + 1);
		// The scale shrinks the copied atlas prefab down to icon size inside the panel.
		iconObj.transform.localScale = new Vector3(iconScale, iconScale, 0.0f);
		item.rankLabel.text = "RANK " + data.rankName;

		dispSlider(item.atkSlider, manager.getWeaponAtkDispValue(data));
		dispSlider(item.hpSlider, manager.getWeaponHpDispValue(data));
		dispSlider(item.aspdSlider, manager.getWeaponAspdDispValue(data));

		// オーラ系は効果を表示
		if (data.type == WeaponTypeEnum.Aura_A || data.type == WeaponTypeEnum.Aura_B || data.type == WeaponTypeEnum.Aura_C) {
			item.auraLabel.gameObject.SetActive(true);
			// Effect sizes come from the aura component on the weapon's sprite prefab, scaled by
			// the weapon's own points over RANK_MAX.
			WE_AuraWeapon wa = manager.getSpritePrefab(data.type).GetComponent<WE_AuraWeapon>();
			float eff = 0.0f;
			string auraName = string.Empty;
			if (data.type == WeaponTypeEnum.Aura_A) {
				auraName = "DEF";
				eff = wa.maxEffectiveHP * data.hp_point / Constants.Setting.RANK_MAX;
			} else if (data.type == WeaponTypeEnum.Aura_B) {
				auraName = "ATK";
				eff = wa.maxEffectiveATK * data.atk_point / Constants.Setting.RANK_MAX;
			} else {
				auraName = "ATKSpeed";
				eff = wa.maxEffectiveASPD * data.aspd_point / Constants.Setting.RANK_MAX;
			}
			// eff is a fraction, so 0.15 shows as 15% UP; the int cast drops further decimals, so
			// 0.159 also shows as 15.
			item.auraLabel.text = string.Format("{0}\n{1}% UP", auraName, (int)(eff * 100.0f));
		} else {
			item.auraLabel.gameObject.SetActive(false);
		}
	}

	// 0以下ならバーの中身を隠す
	private void dispSlider(UISlider slider, float value) {
		if (value > 0.0f) {
			slider.foregroundWidget.gameObject.SetActive(true);
			slider.value = value;
		} else {
			// The slider value itself is left untouched while the fill is hidden.
			slider.foregroundWidget.gameObject.SetActive(false);
		}
	}
}
