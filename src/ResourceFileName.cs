//All resource path store at this class
using UnityEngine;

/// <summary>
/// Holds no instance state, only nested groups of resource path strings, one group per kind of
/// resource. Every group has the same shape: a "None" constant, then path constants, then a static
/// readonly list of all of them in declaration order with None at index 0. The paths are relative
/// and carry no file extension, which is the form LoadingManager passes to Resources.Load. The
/// constants are compile-time strings, so callers get the literal text. Each list's array reference
/// cannot be reassigned, but its elements can still be written.
/// </summary>
public class ResourceFileName
{
	/*path list -- it is use for load resource, get resouce filename by [class name]_[resouce file name]
	 *  ex) ResourceFileName.BGM_Resources.Sound_BGM_Battle_1134edit
	 *      ResourceFileName.Texture_Resources.Fonts_RoundedMMainFont_0withalpha
	 *      ResourceFileName.Asset_Resources.StageData_Lv1_Stage01
	 **/
	public class BGM_Resources
	{
		/// <summary>
		/// None is the literal text "None", not an empty string. LoadingManager skips only empty
		/// entries, so a "None" entry handed to it would reach the "Prefabs/Common" check and be
		/// logged as a warning.
		/// </summary>
		public const string None	= "None"; 
		/// <summary>
		/// Constant names mirror their paths with each slash turned into an underscore:
		/// "Sound/BGM/Battle/1134edit" becomes Sound_BGM_Battle_1134edit. Renaming a constant does
		/// not move the asset, and renaming the asset does not update the string.
		/// </summary>
		public const string Sound_BGM_Battle_1134edit	= "Sound/BGM/Battle/1134edit"; 
		public const string Sound_BGM_Equip_1497edit	= "Sound/BGM/Equip/1497edit"; 
		public const string Sound_BGM_Menu_1286edit	= "Sound/BGM/Menu/1286edit"; 
		public const string Sound_BGM_Title_1456edit	= "Sound/BGM/Title/1456edit"; 
		public const string Sound_BGM_WIN_1442edit	= "Sound/BGM/WIN/1442edit"; 
		/// <summary>
		/// Six entries: None, then Battle, Equip, Menu, Title and WIN in path order. BGM_TAG values
		/// start at 10, which is past this array's last index of 5, so they cannot be used as
		/// direct indexes into it.
		/// </summary>
		public static readonly string[] BGM_List = new string[]{None, Sound_BGM_Battle_1134edit, Sound_BGM_Equip_1497edit, Sound_BGM_Menu_1286edit, Sound_BGM_Title_1456edit, Sound_BGM_WIN_1442edit};
	}
	public class SE_Resources
	{
		public const string None	= "None"; 
		/// <summary>
		/// Same naming rule as the music group. The folder part of each path sits between Sound/SE/
		/// and the file name.
		/// </summary>
		public const string Sound_SE_Beam_Shot_beam4	= "Sound/SE/Beam_Shot/beam4"; 
		public const string Sound_SE_Bomber_Cannon_Blast_explosion_large_rnd_01	= "Sound/SE/Bomber_Cannon_Blast/explosion_large_rnd_01"; 
		public const string Sound_SE_Bonus_button70	= "Sound/SE/Bonus/button70"; 
		public const string Sound_SE_Bonus_muci_fan_02	= "Sound/SE/Bonus/muci_fan_02"; 
		public const string Sound_SE_Bonus_one23	= "Sound/SE/Bonus/one23"; 
		public const string Sound_SE_Bonus_pyoro43_a	= "Sound/SE/Bonus/pyoro43_a"; 
		public const string Sound_SE_Button_pop_up_rnd_01	= "Sound/SE/Button/pop_up_rnd_01"; 
		public const string Sound_SE_Equip_Slide_swing2	= "Sound/SE/Equip_Slide/swing2"; 
		/// <summary>
		/// Characters that are not allowed in an identifier are dropped from the name but kept in
		/// the string. "Equip_Weapon_ON&amp;OFF" becomes Equip_Weapon_ONOFF, while the path still
		/// contains the ampersand.
		/// </summary>
		public const string Sound_SE_Equip_Weapon_ONOFF_straight_jump_01	= "Sound/SE/Equip_Weapon_ON&OFF/straight_jump_01"; 
		public const string Sound_SE_Equip_Weapon_ONOFF_thumpy_jump_rnd_01	= "Sound/SE/Equip_Weapon_ON&OFF/thumpy_jump_rnd_01"; 
		public const string Sound_SE_Fire_Shot_unari00	= "Sound/SE/Fire_Shot/unari00"; 
		public const string Sound_SE_Get_EXP_cute_rising_sequence_01	= "Sound/SE/Get_EXP/cute_rising_sequence_01"; 
		public const string Sound_SE_Get_Weapon_s1104	= "Sound/SE/Get_Weapon/s1104"; 
		public const string Sound_SE_Laser_Shot_laser	= "Sound/SE/Laser_Shot/laser"; 
		/// <summary>
		/// The hyphen in "satoc-jingle01" is dropped in the constant name and kept in the path.
		/// </summary>
		public const string Sound_SE_Lose_Fanfare_satocjingle01	= "Sound/SE/Lose_Fanfare/satoc-jingle01"; 
		public const string Sound_SE_LvUP_powerup05	= "Sound/SE/LvUP/powerup05"; 
		public const string Sound_SE_MachineGun_Shot_shoot04	= "Sound/SE/MachineGun_Shot/shoot04"; 
		/// <summary>
		/// Folder names are repeated exactly as written in the path. The string must match the
		/// asset folder character for character, or Resources.Load finds nothing.
		/// </summary>
		public const string Sound_SE_Missle_Rocket_Blast_bomb	= "Sound/SE/Missle_Rocket_Blast/bomb"; 
		public const string Sound_SE_Missle_Shot_puu75	= "Sound/SE/Missle_Shot/puu75"; 
		public const string Sound_SE_Nest_Break_cannon	= "Sound/SE/Nest_Break/cannon"; 
		public const string Sound_SE_Nest_Break_sen_ge_hasai02	= "Sound/SE/Nest_Break/sen_ge_hasai02"; 
		public const string Sound_SE_Nest_Damage_tm2r_gun18_d	= "Sound/SE/Nest_Damage/tm2r_gun18_d"; 
		public const string Sound_SE_Opponent_Effct_metal34_b	= "Sound/SE/Opponent_Effct/metal34_b"; 
		public const string Sound_SE_READY_GO_Whistle_nc78963	= "Sound/SE/READY_GO_Whistle/nc78963"; 
		public const string Sound_SE_Rocket_Shot_launcher1	= "Sound/SE/Rocket_Shot/launcher1"; 
		/// <summary>
		/// The hyphen in "water-dopon1" is dropped in the constant name, giving waterdopon1.
		/// </summary>
		public const string Sound_SE_Splash_Shot_waterdopon1	= "Sound/SE/Splash_Shot/water-dopon1"; 
		public const string Sound_SE_Thunder_Shot_katanaclash4	= "Sound/SE/Thunder_Shot/katana-clash4"; 
		public const string Sound_SE_Vulcan_Shot_small_whip_down_rnd_01	= "Sound/SE/Vulcan_Shot/small_whip_down_rnd_01"; 
		public const string Sound_SE_Weapon_Break_ta_ta_doron01	= "Sound/SE/Weapon_Break/ta_ta_doron01"; 
		public const string Sound_SE_Win_Fanfare_448	= "Sound/SE/Win_Fanfare/448"; 
		/// <summary>
		/// Thirty-one entries: None at index 0, then the thirty path constants in the same order
		/// they are declared above.
		/// </summary>
		public static readonly string[] SE_List = new string[]{None, Sound_SE_Beam_Shot_beam4, Sound_SE_Bomber_Cannon_Blast_explosion_large_rnd_01, Sound_SE_Bonus_button70, Sound_SE_Bonus_muci_fan_02, Sound_SE_Bonus_one23, Sound_SE_Bonus_pyoro43_a, Sound_SE_Button_pop_up_rnd_01, Sound_SE_Equip_Slide_swing2, Sound_SE_Equip_Weapon_ONOFF_straight_jump_01, Sound_SE_Equip_Weapon_ONOFF_thumpy_jump_rnd_01, Sound_SE_Fire_Shot_unari00, Sound_SE_Get_EXP_cute_rising_sequence_01, Sound_SE_Get_Weapon_s1104, Sound_SE_Laser_Shot_laser, Sound_SE_Lose_Fanfare_satocjingle01, Sound_SE_LvUP_powerup05, Sound_SE_MachineGun_Shot_shoot04, Sound_SE_Missle_Rocket_Blast_bomb, Sound_SE_Missle_Shot_puu75, Sound_SE_Nest_Break_cannon, Sound_SE_Nest_Break_sen_ge_hasai02, Sound_SE_Nest_Damage_tm2r_gun18_d, Sound_SE_Opponent_Effct_metal34_b, Sound_SE_READY_GO_Whistle_nc78963, Sound_SE_Rocket_Shot_launcher1, Sound_SE_Splash_Shot_waterdopon1, Sound_SE_Thunder_Shot_katanaclash4, Sound_SE_Vulcan_Shot_small_whip_down_rnd_01, Sound_SE_Weapon_Break_ta_ta_doron01, Sound_SE_Win_Fanfare_448};
	}
	public class Texture_Resources
	{
		public const string None	= "None"; 
		/// <summary>
		/// Commas and spaces are dropped from the name too. "Atlas/BattleBack,Nest with alpha"
		/// becomes Atlas_BattleBackNestwithalpha, while the path keeps the comma and the spaces.
		/// </summary>
		public const string Atlas_BattleBackNestwithalpha	= "Atlas/BattleBack,Nest with alpha"; 
		public const string Atlas_Helpwithalpha	= "Atlas/Help with alpha"; 
		public const string Atlas_Loadingwithalpha	= "Atlas/Loading with alpha"; 
		public const string Atlas_MainFramewithalpha	= "Atlas/MainFrame with alpha"; 
		public const string Atlas_StageSelectwithalpha	= "Atlas/StageSelect with alpha"; 
		public const string Atlas_Titlewithalpha	= "Atlas/Title with alpha"; 
		public const string Atlas_WeaponCharaBarrettwithalpha	= "Atlas/Weapon,Chara,Barrett with alpha"; 
		public const string Fonts_Fontdiner_ABC_0withalpha	= "Fonts/Fontdiner_ABC_0 with alpha"; 
		public const string Fonts_RoundedMMainFont_0withalpha	= "Fonts/RoundedM MainFont_0 with alpha"; 
		/// <summary>
		/// Ten entries: None, then seven atlas textures and two font textures.
		/// </summary>
		public static readonly string[] Texture_List = new string[]{None, Atlas_BattleBackNestwithalpha, Atlas_Helpwithalpha, Atlas_Loadingwithalpha, Atlas_MainFramewithalpha, Atlas_StageSelectwithalpha, Atlas_Titlewithalpha, Atlas_WeaponCharaBarrettwithalpha, Fonts_Fontdiner_ABC_0withalpha, Fonts_RoundedMMainFont_0withalpha};
	}
	public class Material_Resources
	{
		public const string None	= "None"; 
		public const string Atlas_BattleBackNest_mat	= "Atlas/BattleBack,Nest_mat"; 
		public const string Atlas_Help_mat	= "Atlas/Help_mat"; 
		public const string Atlas_Loading_mat	= "Atlas/Loading_mat"; 
		public const string Atlas_MainFrame_mat	= "Atlas/MainFrame_mat"; 
		public const string Atlas_StageSelect_mat	= "Atlas/StageSelect_mat"; 
		public const string Atlas_Title_mat	= "Atlas/Title_mat"; 
		public const string Atlas_WeaponCharaBarrett_mat	= "Atlas/Weapon,Chara,Barrett_mat"; 
		/// <summary>
		/// This name has no _mat suffix because its path has none. The name follows the path, not
		/// the pattern of its neighbours.
		/// </summary>
		public const string Fonts_Fontdiner_ABC	= "Fonts/Fontdiner_ABC"; 
		public const string Fonts_RoundedMMainFont_mat	= "Fonts/RoundedM MainFont_mat"; 
		/// <summary>
		/// Ten entries, with the same nine base names as Texture_List in the same order. For
		/// example, index 3 is the Loading entry in both lists, so an index taken from one list
		/// lines up with the other.
		/// </summary>
		public static readonly string[] Material_List = new string[]{None, Atlas_BattleBackNest_mat, Atlas_Help_mat, Atlas_Loading_mat, Atlas_MainFrame_mat, Atlas_StageSelect_mat, Atlas_Title_mat, Atlas_WeaponCharaBarrett_mat, Fonts_Fontdiner_ABC, Fonts_RoundedMMainFont_mat};
	}
	public class PhysicsMaterial_Resources
	{
		public const string None	= "None"; 
		/// <summary>
		/// Holds a single element, "None", because this group declares no paths.
		/// </summary>
		public static readonly string[] PhysicsMaterial_List = new string[]{None};
	}
	public class Prefab_Resources
	{
		public const string None	= "None"; 
		/// <summary>
		/// Entries 1 to 9 repeat the nine atlas and font base names in the same order as the
		/// texture and material lists.
		/// </summary>
		public const string Atlas_BattleBackNest_Atlas	= "Atlas/BattleBack,Nest_Atlas"; 
		public const string Atlas_Help_Atlas	= "Atlas/Help_Atlas"; 
		public const string Atlas_Loading_Atlas	= "Atlas/Loading_Atlas"; 
		public const string Atlas_MainFrame_Atlas	= "Atlas/MainFrame_Atlas"; 
		public const string Atlas_StageSelect_Atlas	= "Atlas/StageSelect_Atlas"; 
		public const string Atlas_Title_Atlas	= "Atlas/Title_Atlas"; 
		public const string Atlas_WeaponCharaBarrett_Atlas	= "Atlas/Weapon,Chara,Barrett_Atlas"; 
		public const string Fonts_Fontdiner_ABC_Atlas	= "Fonts/Fontdiner_ABC_Atlas"; 
		public const string Fonts_RoundedMMainFont_atlas	= "Fonts/RoundedM MainFont_atlas"; 
		/// <summary>
		/// These two paths sit directly under Prefabs/ and not under Prefabs/Common. If either is
		/// given to LoadingManager, its filter logs a warning and loads nothing.
		/// </summary>
		public const string Prefabs_GameFeatAD	= "Prefabs/GameFeatAD"; 
		public const string Prefabs_NendAD	= "Prefabs/NendAD"; 
		/// <summary>
		/// The twenty Prefabs/Common paths from here to the end of the group all contain
		/// "Prefabs/Common", so each passes LoadingManager's filter. Each is then instantiated
		/// under Common, unless a child with the prefab's name already exists.
		/// </summary>
		public const string Prefabs_Common_ADsManager	= "Prefabs/Common/ADsManager"; 
		public const string Prefabs_Common_AnalyticsManager	= "Prefabs/Common/AnalyticsManager"; 
		public const string Prefabs_Common_AudioManager	= "Prefabs/Common/AudioManager"; 
		public const string Prefabs_Common_Cheat	= "Prefabs/Common/Cheat"; 
		public const string Prefabs_Common_CommonGUI	= "Prefabs/Common/CommonGUI"; 
		public const string Prefabs_Common_DebugLog	= "Prefabs/Common/DebugLog"; 
		public const string Prefabs_Common_EXPManager	= "Prefabs/Common/EXPManager"; 
		public const string Prefabs_Common_GameController	= "Prefabs/Common/GameController"; 
		public const string Prefabs_Common_HealthManager	= "Prefabs/Common/HealthManager"; 
		public const string Prefabs_Common_ItemCoinManager	= "Prefabs/Common/ItemCoinManager"; 
		public const string Prefabs_Common_NativeDialogs	= "Prefabs/Common/NativeDialogs"; 
		public const string Prefabs_Common_NestDataManager	= "Prefabs/Common/NestDataManager"; 
		public const string Prefabs_Common_PlayerDataManager	= "Prefabs/Common/PlayerDataManager"; 
		public const string Prefabs_Common_PurchaseManager	= "Prefabs/Common/PurchaseManager"; 
		public const string Prefabs_Common_PushNotifiManager	= "Prefabs/Common/PushNotifiManager"; 
		public const string Prefabs_Common_ReviewReminder	= "Prefabs/Common/ReviewReminder"; 
		public const string Prefabs_Common_RewardManager	= "Prefabs/Common/RewardManager"; 
		public const string Prefabs_Common_SaveManager	= "Prefabs/Common/SaveManager"; 
		public const string Prefabs_Common_StageDataManager	= "Prefabs/Common/StageDataManager"; 
		public const string Prefabs_Common_WeaponDataManager	= "Prefabs/Common/WeaponDataManager"; 
		/// <summary>
		/// Thirty-two entries. Index 0 is None, indexes 1 to 9 are atlas and font prefabs, 10 and
		/// 11 are the two Prefabs/ entries, and 12 to 31 are the Prefabs/Common entries.
		/// </summary>
		public static readonly string[] Prefab_List = new string[]{None, Atlas_BattleBackNest_Atlas, Atlas_Help_Atlas, Atlas_Loading_Atlas, Atlas_MainFrame_Atlas, Atlas_StageSelect_Atlas, Atlas_Title_Atlas, Atlas_WeaponCharaBarrett_Atlas, Fonts_Fontdiner_ABC_Atlas, Fonts_RoundedMMainFont_atlas, Prefabs_GameFeatAD, Prefabs_NendAD, Prefabs_Common_ADsManager, Prefabs_Common_AnalyticsManager, Prefabs_Common_AudioManager, Prefabs_Common_Cheat, Prefabs_Common_CommonGUI, Prefabs_Common_DebugLog, Prefabs_Common_EXPManager, Prefabs_Common_GameController, Prefabs_Common_HealthManager, Prefabs_Common_ItemCoinManager, Prefabs_Common_NativeDialogs, Prefabs_Common_NestDataManager, Prefabs_Common_PlayerDataManager, Prefabs_Common_PurchaseManager, Prefabs_Common_PushNotifiManager, Prefabs_Common_ReviewReminder, Prefabs_Common_RewardManager, Prefabs_Common_SaveManager, Prefabs_Common_StageDataManager, Prefabs_Common_WeaponDataManager};
	}
	public class Asset_Resources
	{
		public const string None	= "None"; 
		/// <summary>
		/// A leading slash in the path becomes a leading underscore in the name: "/BaseWeaponDatas"
		/// becomes _BaseWeaponDatas.
		/// </summary>
		public const string _BaseWeaponDatas	= "/BaseWeaponDatas"; 
		public const string _BonusItemData	= "/BonusItemData"; 
		public const string _ItemPackData	= "/ItemPackData"; 
		public const string _LvUpEXPDatas	= "/LvUpEXPDatas"; 
		public const string _StageEXPDatas	= "/StageEXPDatas"; 
		/// <summary>
		/// Nine mask entries with the same base names, in the same order, as the texture list. In
		/// Asset_List they sit at indexes 6 to 14, not at 1 to 9 as in the other lists.
		/// </summary>
		public const string Atlas_BattleBackNestmask	= "Atlas/BattleBack,Nest mask"; 
		public const string Atlas_Helpmask	= "Atlas/Help mask"; 
		public const string Atlas_Loadingmask	= "Atlas/Loading mask"; 
		public const string Atlas_MainFramemask	= "Atlas/MainFrame mask"; 
		public const string Atlas_StageSelectmask	= "Atlas/StageSelect mask"; 
		public const string Atlas_Titlemask	= "Atlas/Title mask"; 
		public const string Atlas_WeaponCharaBarrettmask	= "Atlas/Weapon,Chara,Barrett mask"; 
		public const string Fonts_Fontdiner_ABC_0mask	= "Fonts/Fontdiner_ABC_0 mask"; 
		public const string Fonts_RoundedMMainFont_0mask	= "Fonts/RoundedM MainFont_0 mask"; 
		/// <summary>
		/// Fifty-seven stage paths split into three folders of nineteen each. Stage numbers run on
		/// across folders rather than restarting.
		/// </summary>
		public const string StageData_Lv1_Stage01	= "StageData/Lv1/Stage01"; 
		public const string StageData_Lv1_Stage02	= "StageData/Lv1/Stage02"; 
		public const string StageData_Lv1_Stage03	= "StageData/Lv1/Stage03"; 
		public const string StageData_Lv1_Stage04	= "StageData/Lv1/Stage04"; 
		public const string StageData_Lv1_Stage05	= "StageData/Lv1/Stage05"; 
		public const string StageData_Lv1_Stage06	= "StageData/Lv1/Stage06"; 
		public const string StageData_Lv1_Stage07	= "StageData/Lv1/Stage07"; 
		public const string StageData_Lv1_Stage08	= "StageData/Lv1/Stage08"; 
		public const string StageData_Lv1_Stage09	= "StageData/Lv1/Stage09"; 
		public const string StageData_Lv1_Stage10	= "StageData/Lv1/Stage10"; 
		public const string StageData_Lv1_Stage11	= "StageData/Lv1/Stage11"; 
		public const string StageData_Lv1_Stage12	= "StageData/Lv1/Stage12"; 
		public const string StageData_Lv1_Stage13	= "StageData/Lv1/Stage13"; 
		public const string StageData_Lv1_Stage14	= "StageData/Lv1/Stage14"; 
		public const string StageData_Lv1_Stage15	= "StageData/Lv1/Stage15"; 
		public const string StageData_Lv1_Stage16	= "StageData/Lv1/Stage16"; 
		public const string StageData_Lv1_Stage17	= "StageData/Lv1/Stage17"; 
		public const string StageData_Lv1_Stage18	= "StageData/Lv1/Stage18"; 
		public const string StageData_Lv1_Stage19	= "StageData/Lv1/Stage19"; 
		/// <summary>
		/// The Lv2 folder starts at Stage20, continuing from Stage19 in Lv1.
		/// </summary>
		public const string StageData_Lv2_Stage20	= "StageData/Lv2/Stage20"; 
		public const string StageData_Lv2_Stage21	= "StageData/Lv2/Stage21"; 
		public const string StageData_Lv2_Stage22	= "StageData/Lv2/Stage22"; 
		public const string StageData_Lv2_Stage23	= "StageData/Lv2/Stage23"; 
		public const string StageData_Lv2_Stage24	= "StageData/Lv2/Stage24"; 
		public const string StageData_Lv2_Stage25	= "StageData/Lv2/Stage25"; 
		public const string StageData_Lv2_Stage26	= "StageData/Lv2/Stage26"; 
		public const string StageData_Lv2_Stage27	= "StageData/Lv2/Stage27"; 
		public const string StageData_Lv2_Stage28	= "StageData/Lv2/Stage28"; 
		public const string StageData_Lv2_Stage29	= "StageData/Lv2/Stage29"; 
		public const string StageData_Lv2_Stage30	= "StageData/Lv2/Stage30"; 
		public const string StageData_Lv2_Stage31	= "StageData/Lv2/Stage31"; 
		public const string StageData_Lv2_Stage32	= "StageData/Lv2/Stage32"; 
		public const string StageData_Lv2_Stage33	= "StageData/Lv2/Stage33"; 
		public const string StageData_Lv2_Stage34	= "StageData/Lv2/Stage34"; 
		public const string StageData_Lv2_Stage35	= "StageData/Lv2/Stage35"; 
		public const string StageData_Lv2_Stage36	= "StageData/Lv2/Stage36"; 
		public const string StageData_Lv2_Stage37	= "StageData/Lv2/Stage37"; 
		public const string StageData_Lv2_Stage38	= "StageData/Lv2/Stage38"; 
		/// <summary>
		/// The Lv3 folder holds Stage39 to Stage57.
		/// </summary>
		public const string StageData_Lv3_Stage39	= "StageData/Lv3/Stage39"; 
		public const string StageData_Lv3_Stage40	= "StageData/Lv3/Stage40"; 
		public const string StageData_Lv3_Stage41	= "StageData/Lv3/Stage41"; 
		public const string StageData_Lv3_Stage42	= "StageData/Lv3/Stage42"; 
		public const string StageData_Lv3_Stage43	= "StageData/Lv3/Stage43"; 
		public const string StageData_Lv3_Stage44	= "StageData/Lv3/Stage44"; 
		public const string StageData_Lv3_Stage45	= "StageData/Lv3/Stage45"; 
		public const string StageData_Lv3_Stage46	= "StageData/Lv3/Stage46"; 
		public const string StageData_Lv3_Stage47	= "StageData/Lv3/Stage47"; 
		public const string StageData_Lv3_Stage48	= "StageData/Lv3/Stage48"; 
		public const string StageData_Lv3_Stage49	= "StageData/Lv3/Stage49"; 
		public const string StageData_Lv3_Stage50	= "StageData/Lv3/Stage50"; 
		public const string StageData_Lv3_Stage51	= "StageData/Lv3/Stage51"; 
		public const string StageData_Lv3_Stage52	= "StageData/Lv3/Stage52"; 
		public const string StageData_Lv3_Stage53	= "StageData/Lv3/Stage53"; 
		public const string StageData_Lv3_Stage54	= "StageData/Lv3/Stage54"; 
		public const string StageData_Lv3_Stage55	= "StageData/Lv3/Stage55"; 
		public const string StageData_Lv3_Stage56	= "StageData/Lv3/Stage56"; 
		public const string StageData_Lv3_Stage57	= "StageData/Lv3/Stage57"; 
		/// <summary>
		/// Seventy-two entries. Stage N sits at index 14 + N: Stage01 is at 15, Stage20 at 34 and
		/// Stage57 at 71, the last index.
		/// </summary>
		public static readonly string[] Asset_List = new string[]{None, _BaseWeaponDatas, _BonusItemData, _ItemPackData, _LvUpEXPDatas, _StageEXPDatas, Atlas_BattleBackNestmask, Atlas_Helpmask, Atlas_Loadingmask, Atlas_MainFramemask, Atlas_StageSelectmask, Atlas_Titlemask, Atlas_WeaponCharaBarrettmask, Fonts_Fontdiner_ABC_0mask, Fonts_RoundedMMainFont_0mask, StageData_Lv1_Stage01, StageData_Lv1_Stage02, StageData_Lv1_Stage03, StageData_Lv1_Stage04, StageData_Lv1_Stage05, StageData_Lv1_Stage06, StageData_Lv1_Stage07, StageData_Lv1_Stage08, StageData_Lv1_Stage09, StageData_Lv1_Stage10, StageData_Lv1_Stage11, StageData_Lv1_Stage12, StageData_Lv1_Stage13, StageData_Lv1_Stage14, StageData_Lv1_Stage15, StageData_Lv1_Stage16, StageData_Lv1_Stage17, StageData_Lv1_Stage18, StageData_Lv1_Stage19, StageData_Lv2_Stage20, StageData_Lv2_Stage21, StageData_Lv2_Stage22, StageData_Lv2_Stage23, StageData_Lv2_Stage24, StageData_Lv2_Stage25, StageData_Lv2_Stage26, StageData_Lv2_Stage27, StageData_Lv2_Stage28, StageData_Lv2_Stage29, StageData_Lv2_Stage30, StageData_Lv2_Stage31, StageData_Lv2_Stage32, StageData_Lv2_Stage33, StageData_Lv2_Stage34, StageData_Lv2_Stage35, StageData_Lv2_Stage36, StageData_Lv2_Stage37, StageData_Lv2_Stage38, StageData_Lv3_Stage39, StageData_Lv3_Stage40, StageData_Lv3_Stage41, StageData_Lv3_Stage42, StageData_Lv3_Stage43, StageData_Lv3_Stage44, StageData_Lv3_Stage45, StageData_Lv3_Stage46, StageData_Lv3_Stage47, StageData_Lv3_Stage48, StageData_Lv3_Stage49, StageData_Lv3_Stage50, StageData_Lv3_Stage51, StageData_Lv3_Stage52, StageData_Lv3_Stage53, StageData_Lv3_Stage54, StageData_Lv3_Stage55, StageData_Lv3_Stage56, StageData_Lv3_Stage57};
	}
}
