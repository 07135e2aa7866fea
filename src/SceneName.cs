/// <summary>
/// シーンの名前の定数型
/// </summary>
public static class SceneName
{
	/// <summary>
	/// タイトル
	/// </summary>
	public const string Title = "Title";	
	
	/// <summary>
	/// メインメニュー
	/// </summary>
	public const string MainFrame = "MainFrame";	
	
	/// <summary>
	/// ステージ選択
	/// </summary>
	public const string StageSelect = "StageSelect";	
	
	/// <summary>
	/// ショップの入口
	/// </summary>
	public const string ShopEntrance = "ShopEntrance";	
	
	/// <summary>
	/// ショップの装備と改造の選択
	/// </summary>
	public const string EquipAndStatus = "EquipAndStatus";	
	
	/// <summary>
	/// ピヨ助ショップ
	/// </summary>
	public const string ItemShop = "ItemShop";	
	
	/// <summary>
	/// ピヨ子ショップ
	/// </summary>
	public const string CoinShop = "CoinShop";	

	/// <summary>
	/// オプション
	/// </summary>
	public const string Option = "Option";	
	
	/// <summary>
	/// ランキング
	/// </summary>
	public const string Ranking = "Ranking";
	
	/// <summary>
	/// バトル開始シーン
	/// </summary>
	public const string BattleStartting = "BattleStartting";
	
	/// <summary>
	/// バトルシーン
	/// </summary>
	public const string Battle = "Battle";

    /// <summary>
    /// その他のリンク
    /// </summary>
    public const string OtherLink = "OtherLink";
}
