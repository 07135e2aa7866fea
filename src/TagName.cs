//All pre define tag list will appear this name table

public class TagName
{
	/// <summary>
	/// Each constant's value equals its own name. The first seven values are Unity's built-in tags,
	/// and the rest must exist in the project's tag list to be used.
	/// </summary>
	public const string Untagged					= "Untagged";
	public const string Respawn						= "Respawn";
	public const string Finish						= "Finish";
	public const string EditorOnly					= "EditorOnly";
	public const string MainCamera					= "MainCamera";
	public const string Player						= "Player";
	public const string GameController				= "GameController";
	public const string SceneManager				= "SceneManager";
	public const string MainFrameManager				= "MainFrameManager";
	public const string EquipDragItem				= "EquipDragItem";
	/// <summary>
	/// Tag matching is an exact string comparison, so this value must be spelled exactly as the tag
	/// is defined, including "Erea".
	/// </summary>
	public const string EquipDropErea				= "EquipDropErea";
	public const string BattleManager				= "BattleManager";
	/// <summary>
	/// Tag strings for scene managers and UI roots follow from here, each matching its constant's
	/// name.
	/// </summary>
	public const string LoadingManager				= "LoadingManager";
	public const string TitleManager				= "TitleManager";
	public const string WeaponHPUI				= "WeaponHPUI";
	public const string PlayerControl				= "PlayerControl";
	public const string EnemyControl				= "EnemyControl";
	public const string PlayerNest				= "PlayerNest";
	public const string EnemyNest				= "EnemyNest";
	public const string PlayerWeapon				= "PlayerWeapon";
	public const string EnemyWeapon				= "EnemyWeapon";
	public const string PlayerBullet				= "PlayerBullet";
	public const string EnemyBullet				= "EnemyBullet";
	public const string FxTemporaire				= "FxTemporaire";
	public const string TopGUIRoot				= "TopGUIRoot";
	public const string BackGUIRoot				= "BackGUIRoot";
	public const string GUICamera				= "GUICamera";
	public const string GUIRoot					= "GUIRoot";
	public const string FSMConnection				= "FSMConnection";
	public const string GetWeaponManager				= "GetWeaponManager";
	public const string BattleWinManager				= "BattleWinManager";
	public const string ChallengePopupQueue				= "ChallengePopupQueue";
	public const string CoinManager				= "CoinManager";
	public const string HeartManager				= "HeartManager";
	public const string LevelManager				= "LevelManager";
	public const string ShoppingManager				= "ShoppingManager";

	/// <summary>
	/// Thirty-six entries, in the same order as the constants above. The array repeats the literals
	/// instead of referring to the constants, so adding, removing or renaming a tag means editing
	/// both the constant and this array.
	/// </summary>
	public static readonly string[] TAGS			= new string[] { "Untagged" , "Respawn" , "Finish" , "EditorOnly" , "MainCamera" , "Player" , "GameController" , "SceneManager" , "MainFrameManager" , "EquipDragItem" , "EquipDropErea" , "BattleManager" , "LoadingManager" , "TitleManager" , "WeaponHPUI" , "PlayerControl" , "EnemyControl" , "PlayerNest" , "EnemyNest" , "PlayerWeapon" , "EnemyWeapon" , "PlayerBullet" , "EnemyBullet" , "FxTemporaire" , "TopGUIRoot" , "BackGUIRoot" , "GUICamera" , "GUIRoot" , "FSMConnection" , "GetWeaponManager" , "BattleWinManager" , "ChallengePopupQueue" , "CoinManager" , "HeartManager" , "LevelManager" , "ShoppingManager" };
}
