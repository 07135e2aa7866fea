/*
 * Maps each BGM and SE tag to a resource file path and a playback volume through two
 * inspector-editable tables. Each getter does a linear search of its table by tag, and the first
 * row with a matching tag wins, so later rows with a duplicated tag are never read. A tag with no
 * row yields the None path and volume 0. Nothing is cached, so changes to the arrays show on the
 * next call.
 */
using UnityEngine;

/// <summary>
/// File path and volume of each BGM_TAG and SE_TAG, beside AudioManager. A tag without an entry
/// has no file ("None"), so AudioManager plays nothing for it.
/// </summary>
public class AudioTag : MonoBehaviour
{
	/// <summary>
	/// One row of the BGM table, serializable so Unity can show and save it inside the inspector
	/// array.
	/// </summary>
	[System.Serializable]
	private class BGMData
	{
		public BGM_TAG tag;
		public string filePath;
		/// <summary>
		/// Range only limits the inspector slider to 0 to 1; values assigned in code are not
		/// clamped by it.
		/// </summary>
		[Range(0f, 1f)] public float volume;
	}

	/// <summary>
	/// One row of the SE table, shaped like BGMData but keyed by SE_TAG.
	/// </summary>
	[System.Serializable]
	private class SEData
	{
		public SE_TAG tag;
		public string filePath;
		[Range(0f, 1f)] public float volume;
	}

	/// <summary>
	/// The array initializer only supplies defaults for a newly added component; once a scene or
	/// prefab saves the component, the serialized inspector values replace these.
	/// </summary>
	[Heading("BGM 設定")]
	[SerializeField]
	private BGMData[] bgmDatas = new BGMData[]{
		new BGMData{ tag = BGM_TAG.TITLE, filePath = ResourceFileName.BGM_Resources.Sound_BGM_Title_1456edit, volume = 1.0f },
		new BGMData{ tag = BGM_TAG.STAGE_SELECT, filePath = ResourceFileName.BGM_Resources.Sound_BGM_Menu_1286edit, volume = 1.0f },
		new BGMData{ tag = BGM_TAG.EQUIP, filePath = ResourceFileName.BGM_Resources.Sound_BGM_Equip_1497edit, volume = 1.0f },
		new BGMData{ tag = BGM_TAG.BATTLE, filePath = ResourceFileName.BGM_Resources.Sound_BGM_Battle_1134edit, volume = 1.0f },
		new BGMData{ tag = BGM_TAG.WIN, filePath = ResourceFileName.BGM_Resources.Sound_BGM_WIN_1442edit, volume = 1.0f },
	};

	/// <summary>
	/// Several tags share a file here: the three button sounds, the attach and status-up pair, the
	/// remove and status-down pair, and the slide and nest-change pair. They sound alike but stay
	/// separate tags, so each can be given its own file later.
	/// </summary>
	[Heading("SE 設定")]
	[SerializeField]
	private SEData[] seDatas = new SEData[]{
		new SEData{ tag = SE_TAG.BUTTON_PUSHDOWN, filePath = ResourceFileName.SE_Resources.Sound_SE_Button_pop_up_rnd_01, volume = 1.0f },
		new SEData{ tag = SE_TAG.BUTTON_CANCEL, filePath = ResourceFileName.SE_Resources.Sound_SE_Button_pop_up_rnd_01, volume = 1.0f },
		new SEData{ tag = SE_TAG.BUTTON_PUSHUP, filePath = ResourceFileName.SE_Resources.Sound_SE_Button_pop_up_rnd_01, volume = 1.0f },
		new SEData{ tag = SE_TAG.WEAPON_ATTACH, filePath = ResourceFileName.SE_Resources.Sound_SE_Equip_Weapon_ONOFF_straight_jump_01, volume = 1.0f },
		new SEData{ tag = SE_TAG.WEAPON_REMOVE, filePath = ResourceFileName.SE_Resources.Sound_SE_Equip_Weapon_ONOFF_thumpy_jump_rnd_01, volume = 1.0f },
		new SEData{ tag = SE_TAG.EQUIP_SLIDE, filePath = ResourceFileName.SE_Resources.Sound_SE_Equip_Slide_swing2, volume = 1.0f },
		new SEData{ tag = SE_TAG.STATUS_UP, filePath = ResourceFileName.SE_Resources.Sound_SE_Equip_Weapon_ONOFF_straight_jump_01, volume = 1.0f },
		new SEData{ tag = SE_TAG.STATUS_DOWN, filePath = ResourceFileName.SE_Resources.Sound_SE_Equip_Weapon_ONOFF_thumpy_jump_rnd_01, volume = 1.0f },
		new SEData{ tag = SE_TAG.NEST_CHANGE, filePath = ResourceFileName.SE_Resources.Sound_SE_Equip_Slide_swing2, volume = 1.0f },
		new SEData{ tag = SE_TAG.POINT_OVER, filePath = ResourceFileName.SE_Resources.Sound_SE_Bonus_pyoro43_a, volume = 1.0f },
		new SEData{ tag = SE_TAG.BONUS_ROULETTE, filePath = ResourceFileName.SE_Resources.Sound_SE_Bonus_button70, volume = 1.0f },
		new SEData{ tag = SE_TAG.BONUS_ITEM_GET, filePath = ResourceFileName.SE_Resources.Sound_SE_Bonus_one23, volume = 1.0f },
		new SEData{ tag = SE_TAG.BONUS_START, filePath = ResourceFileName.SE_Resources.Sound_SE_Bonus_muci_fan_02, volume = 1.0f },
		new SEData{ tag = SE_TAG.OPPONENT_EFFECT, filePath = ResourceFileName.SE_Resources.Sound_SE_Opponent_Effct_metal34_b, volume = 1.0f },
		new SEData{ tag = SE_TAG.STAGE_READY_GO, filePath = ResourceFileName.SE_Resources.Sound_SE_READY_GO_Whistle_nc78963, volume = 1.0f },
		new SEData{ tag = SE_TAG.WIN_FANFARE, filePath = ResourceFileName.SE_Resources.Sound_SE_Win_Fanfare_448, volume = 1.0f },
		new SEData{ tag = SE_TAG.EXP_GET, filePath = ResourceFileName.SE_Resources.Sound_SE_Get_EXP_cute_rising_sequence_01, volume = 1.0f },
		new SEData{ tag = SE_TAG.LEVEL_UP, filePath = ResourceFileName.SE_Resources.Sound_SE_LvUP_powerup05, volume = 1.0f },
		new SEData{ tag = SE_TAG.WIN_WEAPON_GET, filePath = ResourceFileName.SE_Resources.Sound_SE_Get_Weapon_s1104, volume = 1.0f },
		new SEData{ tag = SE_TAG.LOSE_FANFARE, filePath = ResourceFileName.SE_Resources.Sound_SE_Lose_Fanfare_satocjingle01, volume = 1.0f },
		new SEData{ tag = SE_TAG.WEAPON_BREAK, filePath = ResourceFileName.SE_Resources.Sound_SE_Weapon_Break_ta_ta_doron01, volume = 1.0f },
		new SEData{ tag = SE_TAG.NEST_DAMAGE, filePath = ResourceFileName.SE_Resources.Sound_SE_Nest_Damage_tm2r_gun18_d, volume = 1.0f },
		new SEData{ tag = SE_TAG.NEST_BREAK1, filePath = ResourceFileName.SE_Resources.Sound_SE_Nest_Break_cannon, volume = 1.0f },
		new SEData{ tag = SE_TAG.NEST_BREAK2, filePath = ResourceFileName.SE_Resources.Sound_SE_Nest_Break_sen_ge_hasai02, volume = 1.0f },
		new SEData{ tag = SE_TAG.MACHINEGUN_SHOT, filePath = ResourceFileName.SE_Resources.Sound_SE_MachineGun_Shot_shoot04, volume = 1.0f },
		new SEData{ tag = SE_TAG.VULCAN_SHOT, filePath = ResourceFileName.SE_Resources.Sound_SE_Vulcan_Shot_small_whip_down_rnd_01, volume = 1.0f },
		new SEData{ tag = SE_TAG.MISSILE_SHOT, filePath = ResourceFileName.SE_Resources.Sound_SE_Missle_Shot_puu75, volume = 1.0f },
		new SEData{ tag = SE_TAG.ROCKET_SHOT, filePath = ResourceFileName.SE_Resources.Sound_SE_Rocket_Shot_launcher1, volume = 1.0f },
		new SEData{ tag = SE_TAG.MISSILE_ROCKET_BLAST, filePath = ResourceFileName.SE_Resources.Sound_SE_Missle_Rocket_Blast_bomb, volume = 1.0f },
		new SEData{ tag = SE_TAG.LASER_SHOT, filePath = ResourceFileName.SE_Resources.Sound_SE_Laser_Shot_laser, volume = 1.0f },
		new SEData{ tag = SE_TAG.BEAM_SHOT, filePath = ResourceFileName.SE_Resources.Sound_SE_Beam_Shot_beam4, volume = 1.0f },
		new SEData{ tag = SE_TAG.FIRE_SHOT, filePath = ResourceFileName.SE_Resources.Sound_SE_Fire_Shot_unari00, volume = 1.0f },
		new SEData{ tag = SE_TAG.SPLASH_SHOT, filePath = ResourceFileName.SE_Resources.Sound_SE_Splash_Shot_waterdopon1, volume = 1.0f },
		new SEData{ tag = SE_TAG.THUNDER_SHOT, filePath = ResourceFileName.SE_Resources.Sound_SE_Thunder_Shot_katanaclash4, volume = 1.0f },
		new SEData{ tag = SE_TAG.BOMBER_CANNON_BLAST, filePath = ResourceFileName.SE_Resources.Sound_SE_Bomber_Cannon_Blast_explosion_large_rnd_01, volume = 1.0f },
	};

	/// <summary>
	/// Returns the row's path, or the None path when the tag has no row.
	/// </summary>
	public string getBGMFilePath(BGM_TAG tag)
	{
		BGMData data = findBGM(tag);
		// Missing tags get the None constant rather than null.
		return (data != null) ? data.filePath : ResourceFileName.BGM_Resources.None;
	}

	/// <summary>
	/// A missing tag gives 0 rather than full volume.
	/// </summary>
	public float getBGMVolume(BGM_TAG tag)
	{
		BGMData data = findBGM(tag);
		return (data != null) ? data.volume : 0f;
	}

	/// <summary>
	/// Same lookup as getBGMFilePath, run over the SE table and falling back to the SE None path.
	/// </summary>
	public string getSEFilePath(SE_TAG tag)
	{
		SEData data = findSE(tag);
		return (data != null) ? data.filePath : ResourceFileName.SE_Resources.None;
	}

	/// <summary>
	/// As with BGM, an SE tag with no row gets volume 0.
	/// </summary>
	public float getSEVolume(SE_TAG tag)
	{
		SEData data = findSE(tag);
		return (data != null) ? data.volume : 0f;
	}

	/// <summary>
	/// Scans the rows in array order and returns null when no row has the tag; the public getters
	/// turn that null into None or 0. Each lookup costs up to one pass over the table, which has
	/// five BGM rows by default.
	/// </summary>
	private BGMData findBGM(BGM_TAG tag)
	{
		foreach (BGMData data in bgmDatas) {
			// Returns on the first match, so when a tag is duplicated only the earliest row
			// counts.
			if (data.tag == tag) return data;
		}
		return null;
	}

	/// <summary>
	/// Same scan over the SE table, which has 35 rows by default.
	/// </summary>
	private SEData findSE(SE_TAG tag)
	{
		foreach (SEData data in seDatas) {
			if (data.tag == tag) return data;
		}
		return null;
	}
}
