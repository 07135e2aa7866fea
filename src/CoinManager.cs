/*
 * Spends and adds coins against the count SaveManager holds, reading it afresh on each call rather
 * than caching it. changeCoinEvent fires only when a change was saved.
 */
using UnityEngine;

/// <summary>
/// コインの増減。所持数は変更のたびにSaveManagerへ保存する。
/// </summary>
public class CoinManager : Singleton<CoinManager> {

	public MyEventDelegate<ChangeCoinResultEnum> changeCoinEvent = new MyEventDelegate<ChangeCoinResultEnum>();

	public int currentCoinNum(){
		return Singleton<SaveManager>.Instance.loadCoinCount();
	}

	/// <summary>
	/// 足りなければ何も引かずにUseFailed_CoinLack
	/// </summary>
	public ChangeCoinResultEnum useCoin(int num){
		if(num <= 0){
			return ChangeCoinResultEnum.NoChange;
		}
		int current = currentCoinNum();
		// Zero or negative amounts change nothing and fire no event. For example, with 50 coins
		// useCoin(80) returns UseFailed_CoinLack and leaves 50.
		if(current < num){
			return ChangeCoinResultEnum.UseFailed_CoinLack;
		}
		Singleton<SaveManager>.Instance.saveCoinCount(current - num);
		changeCoinEvent.execute(ChangeCoinResultEnum.Used_OK);
		return ChangeCoinResultEnum.Used_OK;
	}

	/// <summary>
	/// COIN_MAXを超えた分はSaveManagerで切り捨て
	/// </summary>
	public ChangeCoinResultEnum addCoin(int num){
		if(num <= 0){
			return ChangeCoinResultEnum.NoChange;
		}
		Singleton<SaveManager>.Instance.saveCoinCount(currentCoinNum() + num);
		changeCoinEvent.execute(ChangeCoinResultEnum.Add_OK);
		return ChangeCoinResultEnum.Add_OK;
	}

	private void Start(){
		DontDestroyOnLoad(gameObject);
	}
}
