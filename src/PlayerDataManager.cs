/*
 * Total EXP, nest points and equipped weapons are read from SaveManager by the first call that
 * needs them. Level, EXP within the level and EXP to the next level are all derived from totalEXP
 * by ExpManager. addEXPAnimation changes the total at once and then moves a separate display value
 * toward it, firing getEXPEvent every frame. Free status points are level times statusPointPerLv
 * minus what the five nest points have used, so raising a point costs its new value and lowering
 * it refunds that value.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// プレイヤーのレベル・経験値と巣（ステータスポイント・装備）を管理。変更はその場で保存する
/// </summary>
public class PlayerDataManager : Singleton<PlayerDataManager> {

	public enum ChangeStatusResultEnum {
		OK,
		PointLack,	// ポイント不足
		Limit,		// 上限・下限や枠外で変更なし（イベントもエラー表示もしない）
	}

	[SerializeField, Label("巣の基本性能")]
	private PlayerNestBaseData nestBaseData = new PlayerNestBaseData();
	[SerializeField, Label("1レベルごとのステータスポイント")]
	private int statusPointPerLv = 1;
	[SerializeField, Label("EXP加算アニメ時間(秒)")]
	private float expAnimeTime = 1.0f;

	// (レベル, レベル内の経験値, 次のレベルまでの経験値)
	public MyEventDelegate<int, int, int> getEXPEvent = new MyEventDelegate<int, int, int>();

	/// <summary>
	/// Guards both the one-time load and dataSave.
	/// </summary>
	private bool loaded;
	private int totalEXP;
	// アニメ中の表示用経験値
	private int dispEXP;
	private NestStatusData nestStatus;

	#region 経験値

	public int getLv(){
		dataLoad();
		return Singleton<ExpManager>.Instance.checkLv(totalEXP);
	}

	public int getCurrentLvEXP(){
		dataLoad();
		return Singleton<ExpManager>.Instance.getEXPinLv(totalEXP);
	}

	public int getNextEXP(){
		dataLoad();
		return Singleton<ExpManager>.Instance.nextLvUpEXP(totalEXP);
	}

	/// <summary>
	/// 経験値はすぐ加算して保存し、表示はexpAnimeTimeかけてgetEXPEventで少しずつ進める
	/// </summary>
	public void addEXPAnimation(int exp){
		dataLoad();
		// A negative exp is allowed and stops at 0. The total is saved before the animation
		// starts, so it is kept even if the animation is cut short.
		totalEXP = Mathf.Clamp(totalEXP + exp, 0, Constants.Setting.EXP_MAX);
		dataSave();
		// Stopping by name works because the coroutine is also started by name. A new gain
		// restarts the animation from wherever the display had reached.
		StopCoroutine("expAnimation");
		StartCoroutine("expAnimation");
	}

	private IEnumerator expAnimation(){
		int from = dispEXP;
		float time = 0f;
		while(true){
			time += Time.deltaTime;
			// Example: from 100, totalEXP 200 and expAnimeTime 1 give dispEXP 150 after 0.5 s.
			// With expAnimeTime 0, it jumps to 200 in the first frame.
			float rate = (expAnimeTime > 0f) ? Mathf.Clamp01(time / expAnimeTime) : 1f;
			dispEXP = from + (int)((totalEXP - from) * rate);
			// The event fires every frame, including the last one, so listeners such as LvUpWindow
			// always receive the final value.
			executeEXPEvent(dispEXP);
			if(rate >= 1f){
				yield break;
			}
			yield return null;
		}
	}

	private void executeEXPEvent(int exp){
		ExpManager expManager = Singleton<ExpManager>.Instance;
		int lv = expManager.checkLv(exp);
		int inLv = expManager.getEXPinLv(exp);
		int next = expManager.nextLvUpEXP(exp);
		// LV_MAXでは次がないのでバーを満タンで渡す
		if(next == 0){
			inLv = 1;
			next = 1;
		}
		getEXPEvent.execute(lv, inLv, next);
	}

	#endregion

	#region 巣

	public NestStatusData getNestStatus(){
		dataLoad();
		return nestStatus;
	}

	public NestPointData getNestPointData(){
		dataLoad();
		return nestStatus.nestPoint;
	}

	public PlayerNestBaseData getNestBaseData(){
		return nestBaseData;
	}

	/// <summary>
	/// ポイントをその値に上げるのに使うステータスポイント。例えば3から4へは4、0以下は0
	/// </summary>
	public int calcStatusCostPoint(int point){
		// The cost of a point equals its value: reaching 2 costs 2, and reaching 5 costs 5.
		return System.Math.Max(point, 0);
	}

	public ChangeStatusResultEnum changeWeapon(int no, WeaponTypeEnum type){
		dataLoad();
		// no is a 0-based slot index into equipWeapons.
		if(no < 0 || no >= nestStatus.equipWeapons.Length){
			Debug.LogError("changeWeapon Error : slot is out of range [" + no + "]");
			return ChangeStatusResultEnum.Limit;
		}
		nestStatus.equipWeapons[no] = type;
		dataSave();
		return ChangeStatusResultEnum.OK;
	}

	public ChangeStatusResultEnum changeSize(bool isUp){
		dataLoad();
		// Each change method passes min 1, so no nest point can be lowered below 1.
		return changePoint(ref nestStatus.nestPoint.size, 1, isUp);
	}

	public ChangeStatusResultEnum changeHP(bool isUp){
		dataLoad();
		return changePoint(ref nestStatus.nestPoint.HP, 1, isUp);
	}

	public ChangeStatusResultEnum changeWeaponATK(bool isUp){
		dataLoad();
		return changePoint(ref nestStatus.nestPoint.weaponATK, 1, isUp);
	}

	public ChangeStatusResultEnum changeWeaponHP(bool isUp){
		dataLoad();
		return changePoint(ref nestStatus.nestPoint.weaponHP, 1, isUp);
	}

	public ChangeStatusResultEnum changeSpeed(bool isUp){
		dataLoad();
		return changePoint(ref nestStatus.nestPoint.speed, 1, isUp);
	}

	/// <summary>
	/// 上げるときは次の値のコストを払い、下げるときは今の値のコストが戻る
	/// </summary>
	private ChangeStatusResultEnum changePoint(ref int point, int min, bool isUp){
		if(isUp){
			if(point >= Constants.Setting.STATUS_MAX){
				return ChangeStatusResultEnum.Limit;
			}
			// Example: level 10 with statusPointPerLv 1 gives 10 points. Size 3 uses 2+3=5 and the
			// other points at 1 use 0, leaving 5, so raising HP from 1 to 2 (cost 2) is allowed.
			if(calcStatusCostPoint(point + 1) > remainingStatusPoint()){
				return ChangeStatusResultEnum.PointLack;
			}
			point++;
		}else{
			if(point <= min){
				return ChangeStatusResultEnum.Limit;
			}
			point--;
		}
		// nestStatus is refreshed from the changed points before they are saved.
		nestStatus.changeStatus(nestStatus.nestPoint);
		dataSave();
		return ChangeStatusResultEnum.OK;
	}

	// レベルでもらえるポイントから使用中のポイントを引いた残り
	private int remainingStatusPoint(){
		NestPointData p = nestStatus.nestPoint;
		int used = usedPoint(1, p.size) + usedPoint(1, p.HP) + usedPoint(1, p.weaponATK)
			+ usedPoint(1, p.weaponHP) + usedPoint(1, p.speed);
		return getLv() * statusPointPerLv - used;
	}

	private int usedPoint(int min, int point){
		int sum = 0;
		// Sums the cost of every step above min. usedPoint(1, 3) adds i=2 and i=3 for 5; a point
		// of 1 or less adds nothing.
		for(int i = min + 1; i <= point; i++){
			sum += calcStatusCostPoint(i);
		}
		return sum;
	}

	// 形の変更はポイント不要。同じ形ならfalse
	public bool changeShape(NestTypeEnum type){
		dataLoad();
		// The same shape returns false without saving.
		if(nestStatus.nestPoint.type == type){
			return false;
		}
		nestStatus.nestPoint.type = type;
		dataSave();
		return true;
	}

	#endregion

	private void Start(){
		DontDestroyOnLoad(gameObject);
		// Start loads eagerly, but every getter also loads on demand, so calls made before Start
		// still work.
		dataLoad();
	}

	private void dataLoad(){
		if(loaded){
			return;
		}
		loaded = true;

		totalEXP = Singleton<SaveManager>.Instance.loadPlayerExp();
		// The display starts equal to the saved total, so the first animation begins from it.
		dispEXP = totalEXP;

		NestPointData point = Singleton<SaveManager>.Instance.loadNestPointData();
		nestStatus = new NestStatusData(point);
		// 保存した装備を 2 + size 枠に合わせる
		nestStatus.equipWeapons = Singleton<SaveManager>.Instance.loadCurrentEquipsData();
		// changeStatus runs after equipWeapons has been set, using the loaded points.
		nestStatus.changeStatus(point);
		Debug.Log("PlayerData loaded");
	}

	public void dataSave(){
		// 読み込み前は保存しない
		if(!loaded){
			return;
		}
		Singleton<SaveManager>.Instance.savePlayerExp(totalEXP);
		Singleton<SaveManager>.Instance.saveNestPointData(nestStatus.nestPoint);
		Singleton<SaveManager>.Instance.saveCurrentEquipsData(nestStatus.equipWeapons);
	}

	/// <summary>
	/// 経験値・巣・装備の保存データを初期値に戻して読み直す
	/// </summary>
	public void DebugReset(){
		StopCoroutine("expAnimation");
		Singleton<SaveManager>.Instance.resetPlayerExp();
		Singleton<SaveManager>.Instance.resetNestPointData();
		Singleton<SaveManager>.Instance.resetCurrentEquipsData();
		// Clearing loaded makes dataLoad read the just-reset saves again instead of returning
		// early.
		loaded = false;
		dataLoad();
		// Listeners get the reset level at once, with no animation.
		executeEXPEvent(totalEXP);
	}

	// そのレベルになったところの経験値にする
	public void DebugChangeLv(int lv){
		dataLoad();
		StopCoroutine("expAnimation");
		// Example: 0 becomes 1, and anything above LV_MAX becomes LV_MAX.
		lv = Mathf.Clamp(lv, 1, Constants.Setting.LV_MAX);
		totalEXP = Singleton<ExpManager>.Instance.needTargetLvEXP(lv);
		// The display jumps to the new total as well, so a later animation starts from there.
		dispEXP = totalEXP;
		dataSave();
		executeEXPEvent(totalEXP);
	}
}
