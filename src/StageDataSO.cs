/*
 * Holds one stage's settings as a ScriptableObject asset whose public fields are edited in the
 * inspector under their labels; it has no logic of its own.
 */
using UnityEngine;

/// <summary>
/// ステージ1つ分の設定
/// </summary>
public class StageDataSO : ScriptableObject {
	[Label("バトルタイプ")]
	public StageBattleTypeEnum battleType = StageBattleTypeEnum.Normal;
	// バトルタイプの人数分（通常1、ダブルス2、トリプルス3）
	[Label("敵の巣プレハブ")]
	public BB_EnemyStatusData[] enemyPrefabs = new BB_EnemyStatusData[0];
	[Label("バトル用キャラクタ")]
	public GameObject charactorSprite;
	[Label("GUI用キャラクタ")]
	public GameObject charactorGUI;
	[Label("消費元気")]
	public int costHealth = 1;
	[Label("ドロップ武器")]
	public WeaponTypeEnum dropWeapon = WeaponTypeEnum.None;
	[Label("ボス")]
	public bool boss = false;
	// クリアするとこのステージが開くステージ番号
	[Label("接続元ステージ")]
	public int[] connectionFromStages = new int[0];
	[Label("キャラクタ名")]
	public string charName = string.Empty;
	/// <summary>
	/// Multiline gives the hint a multi-line text box in the inspector; it is empty by default.
	/// </summary>
	[Label("敗北時ヒント"), Multiline]
	public string hintText = string.Empty;
}
