using UnityEngine;

/// <summary>
/// Class name : IS_HaveItemLabel
/// Summary    : Item Shop Scene : 所持スペシャルアイテムの個数を表示するラベルクラス
/// </summary>
public class IS_HaveItemLabel : MonoBehaviour
{
	/// <summary> スペシャルアイテムの種類 </summary>
	[SerializeField] private SpecialItemEnum itemType;

	/// <summary> 個数表示用ラベル </summary>
	private UILabel label;



	/// <summary>
	/// ラベルの初期化処理
	/// </summary>
	public void initialize()
	{
		// The label is looked up once and reused; checkItemNum needs initialize to run first, or
		// label is still null.
		if( label == null ){
			label = gameObject.GetComponent<UILabel>();
		}
		checkItemNum();
	}

	/*-------------------- Event Regist / Remove ----------------------*/

	/// <summary>
	/// オブジェクトが有効になったときのイベント通知処理
	/// </summary>
	void OnEnable() {
		// Registered while enabled and removed when disabled, so a hidden label does not update.
		Singleton<ItemManager>.Instance.changeItemEvent.registEvent(changeItemNum);
	}

	/// <summary>
	/// オブジェクトが無効になったときのイベント通知処理
	/// </summary>
	void OnDisable() {
		// The manager may already be gone during teardown, so removal is skipped then.
		if( Singleton<ItemManager>.Instance != null ) {
			Singleton<ItemManager>.Instance.changeItemEvent.unregistEvent(changeItemNum);
		}
	}


	/*--------------------- Event Callback ----------------------*/

	/// <summary>
	/// アイテム個数の現在値を更新する
	/// </summary>
	/// <param name="item">通知したアイテム</param>
	/// <param name="result">アイテム増減結果</param>
	private void changeItemNum( SpecialItemEnum item, ChangeItemResultEnum result )
	{
		// Every label gets every item change; only its own item type triggers a refresh.
		if( item == itemType ){
			checkItemNum();
		}
	}

	/// <summary>
	/// アイテムの現在値からラベル用の文字列を作成する
	/// </summary>
	private void checkItemNum()
	{
		int itemNum = Singleton<ItemManager>.Instance.currentItemNum( itemType );
		label.text = itemNum.ToString();
	}
}
