/// <summary>
/// コインショップのパック1件
/// </summary>
[System.Serializable]
public class CoinPackData {
	public PurchaseCoinPackEnum pack;
	public int num;
	// 比較用の価格
	public float price;
	// 表示用の価格（通貨記号つき）
	public string priceString;
}
