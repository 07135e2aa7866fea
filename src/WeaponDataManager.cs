/*
 * Holds per-type weapon reference data from a ScriptableObject and the player's per-type weapon
 * data from SaveManager, and turns them into lookups, 0–1 display gauges and randomly rolled
 * weapons. Start marks the manager started and calls dataLoad, which fills each dictionary only
 * while it is still null. Pausing and quitting hand the player data back to SaveManager. The gauge
 * methods place one weapon's value between extremes found across all base records, so they need
 * the base data loaded first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class WeaponDataManager : Singleton<WeaponDataManager> {
	[SerializeField]
	private ExcelBaseWeaponDataSO excelData;

	/// <summary>
	/// Reference stats per weapon type, built once by dataLoad; while null, getBaseWeaponData
	/// returns null.
	/// </summary>
	private Dictionary<WeaponTypeEnum, BaseWeaponData> baseWeaponDatas;
	/// <summary>
	/// The player's data per weapon type; getNewWeapon overwrites single entries, DebugReset
	/// replaces the whole map and dataSave persists it.
	/// </summary>
	private Dictionary<WeaponTypeEnum, EquipWeaponData> equipWeaponDatas;

	public BaseWeaponData getBaseWeaponData(WeaponTypeEnum weaponType){
		if(baseWeaponDatas == null){
			return null;
		}

		if(!baseWeaponDatas.ContainsKey(weaponType)){
			Debug.LogError("BaseWeaponData not contain [" + weaponType + "]");
			return null;
		}
		return baseWeaponDatas[weaponType];
	}

	public EquipWeaponData getEquipWeaponData(WeaponTypeEnum weaponType){
		if(equipWeaponDatas == null){
			return null;
		}

		if(!equipWeaponDatas.ContainsKey(weaponType)){
			Debug.LogError("EquipWeaponDatas not contain [" + weaponType + "]");
		}
		return equipWeaponDatas[weaponType];
	}

	/// <summary>
	/// Taken from the same GameObject in Start, so the prefab lookups need Start to have run.
	/// </summary>
	private WeaponPrefabs prefabDatas;
	public UISprite getAtlasPrefab(WeaponTypeEnum weaponType){
		if(weaponType == WeaponTypeEnum.None){
			Debug.LogError("getAtlas Prefab is Called WeaponTypeEnum.None");
			return null;
		}
		if(!prefabDatas.weaponAtlasPrefab.ContainsKey(weaponType)){
			Debug.LogError("getAtlas Prefab Error : atlas is not exist [" + weaponType + "]");
			return null;
		}
		return prefabDatas.weaponAtlasPrefab[weaponType];
	}

	public GameObject getSpritePrefab(WeaponTypeEnum weaponType){
		if(weaponType == WeaponTypeEnum.None){
			Debug.LogError("getSprite Prefab is Called WeaponTypeEnum.None");
			return null;
		}
		if(!prefabDatas.weaponSpritePrefab.ContainsKey(weaponType)){
			Debug.LogError("getSprite Prefab Error : atlas is not exist [" + weaponType + "]");
			return null;
		}
		return prefabDatas.weaponSpritePrefab[weaponType];
	}

	/// <summary>
	/// Gives a 0–1 attack gauge, or -1 for types without one. Attack is scaled per type, then
	/// placed between the lowest positive minATK and the highest maxATK outside the Spike types.
	/// Example: bounds 2 and 102, Cannon_A with atk 10 scales to 50, and (50 - 2) / 100 = 0.48.
	/// </summary>
	public float getWeaponAtkDispValue(EquipWeaponData data){
		if(data.type == WeaponTypeEnum.None
		  || data.type == WeaponTypeEnum.Aura_A || data.type == WeaponTypeEnum.Aura_B || data.type == WeaponTypeEnum.Aura_C
		  || data.type == WeaponTypeEnum.Barrier_A || data.type == WeaponTypeEnum.Barrier_B || data.type == WeaponTypeEnum.Barrier_C
		  || data.type == WeaponTypeEnum.Heal_A || data.type == WeaponTypeEnum.Heal_B || data.type == WeaponTypeEnum.Heal_C
		  || data.type == WeaponTypeEnum.Parasol_A || data.type == WeaponTypeEnum.Parasol_B || data.type == WeaponTypeEnum.Parasol_C
		  || data.type == WeaponTypeEnum.Shield_A || data.type == WeaponTypeEnum.Shield_B || data.type == WeaponTypeEnum.Shield_C
		  || data.type == WeaponTypeEnum.Thunder_A || data.type == WeaponTypeEnum.Thunder_B || data.type == WeaponTypeEnum.Thunder_C){
			return -1f;
		}

		//最低攻撃力
		float minAtk = float.MaxValue;
		//最高攻撃力
		float maxAtk = 0f;
		foreach(KeyValuePair<WeaponTypeEnum, BaseWeaponData> p in baseWeaponDatas){
			if(p.Value.minATK > 0 && p.Value.minATK < minAtk){
				minAtk = p.Value.minATK;
			}
			if(p.Value.maxATK > maxAtk
			   && p.Key != WeaponTypeEnum.Spike_A 
			   && p.Key != WeaponTypeEnum.Spike_B 
			   && p.Key != WeaponTypeEnum.Spike_C){
				maxAtk = p.Value.maxATK;
			}
		}

		float magB = data.atk;
		float limit = 60f;
		// Types not listed keep their raw atk; Beam multiplies by 60, 120 or 180 by grade, Vulcan
		// by 1, 2 or 3.
		switch(data.type){
			case WeaponTypeEnum.Beam_A: magB *= limit; break;
			case WeaponTypeEnum.Beam_B: magB *= limit * 2; break;
			case WeaponTypeEnum.Beam_C: magB *= limit * 3; break;
			case WeaponTypeEnum.Candy_A: magB *= 10; break;
			case WeaponTypeEnum.Candy_B: magB *= 10; break;
			case WeaponTypeEnum.Candy_C: magB *= 10; break;
			case WeaponTypeEnum.Fire_A: magB *= limit; break;
			case WeaponTypeEnum.Fire_B: magB *= limit; break;
			case WeaponTypeEnum.Fire_C: magB *= limit; break;
			case WeaponTypeEnum.Bomber_A: magB *= 3; break;
			case WeaponTypeEnum.Bomber_B: magB *= 3; break;
			case WeaponTypeEnum.Bomber_C: magB *= 3; break;
			case WeaponTypeEnum.Cannon_A: magB *= 5; break;
			case WeaponTypeEnum.Cannon_B: magB *= 5; break;
			case WeaponTypeEnum.Cannon_C: magB *= 5; break;
			case WeaponTypeEnum.Laser_A: magB *= limit; break;
			case WeaponTypeEnum.Laser_B: magB *= limit; break;
			case WeaponTypeEnum.Laser_C: magB *= limit; break;
			case WeaponTypeEnum.Splash_A: magB *= 5; break;
			case WeaponTypeEnum.Splash_B: magB *= 5; break;
			case WeaponTypeEnum.Splash_C: magB *= 5; break;
			case WeaponTypeEnum.Vulcan_A: break;
			case WeaponTypeEnum.Vulcan_B: magB *= 2; break;
			case WeaponTypeEnum.Vulcan_C: magB *= 3; break;
		}
		magB = magB - minAtk;
		maxAtk = maxAtk - minAtk;

		// Scaled values below minAtk clamp to 0 and values above maxAtk clamp to 1.
		magB /= maxAtk;
		magB = Mathf.Clamp01(magB);

		return magB;
	}

	/// <summary>
	/// Places hp between the smallest minHP and the largest maxHP of all base records, clamped to
	/// 0–1, with no type excluded. Example: bounds 10 and 210, hp 60 gives (60 - 10) / 200 = 0.25.
	/// </summary>
	public float getWeaponHpDispValue(EquipWeaponData data){
		//最低HP
		float minHp = float.MaxValue;
		//最高HP
		float maxHp = 0f;
		foreach(KeyValuePair<WeaponTypeEnum, BaseWeaponData> p in baseWeaponDatas){
			if(p.Value.minHP < minHp){
				minHp = p.Value.minHP;
			}
			if(p.Value.maxHP > maxHp){
				maxHp = p.Value.maxHP;
			}
		}

		float magH = data.hp;
		magH = magH - minHp;
		maxHp = maxHp - minHp;

		magH /= maxHp;
		magH = Mathf.Clamp01(magH);

		return magH;
	}

	/// <summary>
	/// Returns -1 for the listed types. Aspd is an interval, so the range runs from the smallest
	/// positive fastAspd to the largest lateAspd and the ratio is inverted so shorter intervals
	/// score higher: with bounds 0.2 and 2.2, aspd 0.7 gives 1 - 0.5 / 2 = 0.75.
	/// </summary>
	public float getWeaponAspdDispValue(EquipWeaponData data){
		if(data.type == WeaponTypeEnum.None
		  || data.type == WeaponTypeEnum.Aura_A || data.type == WeaponTypeEnum.Aura_B || data.type == WeaponTypeEnum.Aura_C
		  || data.type == WeaponTypeEnum.Spike_A || data.type == WeaponTypeEnum.Spike_B || data.type == WeaponTypeEnum.Spike_C
		  || data.type == WeaponTypeEnum.Barrier_A || data.type == WeaponTypeEnum.Barrier_B || data.type == WeaponTypeEnum.Barrier_C
		  || data.type == WeaponTypeEnum.Heal_A || data.type == WeaponTypeEnum.Heal_B || data.type == WeaponTypeEnum.Heal_C
		  || data.type == WeaponTypeEnum.Parasol_A || data.type == WeaponTypeEnum.Parasol_B || data.type == WeaponTypeEnum.Parasol_C
		  || data.type == WeaponTypeEnum.Shield_A || data.type == WeaponTypeEnum.Shield_B || data.type == WeaponTypeEnum.Shield_C
		  || data.type == WeaponTypeEnum.Laser_A || data.type == WeaponTypeEnum.Laser_B || data.type == WeaponTypeEnum.Laser_C){
			return -1f;
		}

		//攻撃間隔が最大
		float minAspd = 0f;
		//攻撃間隔が最小
		float maxAspd = float.MaxValue;
		foreach(KeyValuePair<WeaponTypeEnum, BaseWeaponData> p in baseWeaponDatas){
			if(p.Value.lateAspd > minAspd){
				minAspd = p.Value.lateAspd;
			}
			if(p.Value.fastAspd > 0f && p.Value.fastAspd < maxAspd){
				maxAspd = p.Value.fastAspd;
			}
		}
			
		float magA = data.aspd;
		magA = magA - maxAspd;
		minAspd = minAspd - maxAspd;
		magA /= minAspd;
		magA = 1 - Mathf.Clamp01(magA);
		return magA;
	}

	/// <summary>
	/// Marks the weapon owned and stores it under its type, replacing whatever that type held; a
	/// rank at RANK_MAX also counts toward the GetRankS challenge.
	/// </summary>
	public void getNewWeapon(EquipWeaponData newWeapon){
		Debug.Log("Get New Weapon :" + newWeapon.type + "(Rank " + newWeapon.rankName + ")");
		newWeapon.haveWeapon = true;
		equipWeaponDatas[newWeapon.type] = newWeapon;
		if(newWeapon.rank >= Constants.Setting.RANK_MAX){
			Singleton<ChallengeManager>.Instance.countUp(ChallengeIDEnum.GetRankS);
		}
	}

	/// <summary>
	/// Rolls a rank within minR..maxR and splits points over the stats the type uses. Each enabled
	/// stat adds rank points to the pool and starts at 1, so the enabled stats sum to their count
	/// times rank, each capped at RANK_MAX; disabled stats stay 0. The weapon is returned unowned.
	/// </summary>
	public EquipWeaponData createRandomWeapon(WeaponTypeEnum type, int minR, int maxR){
		if(type == WeaponTypeEnum.None){
			Debug.LogError("createRandomWeapon Error : Weapon type is None");
			return null;
		}
		int rankLimit = Constants.Setting.RANK_MAX;
		// minR is clamped first so maxR can never fall below it; for example (0, 99) becomes (1,
		// RANK_MAX).
		minR =Mathf.Clamp(minR, 1, rankLimit);
		maxR =Mathf.Clamp(maxR, minR, rankLimit);

		// The integer Range excludes its upper bound, hence maxR + 1.
		int rank = UnityEngine.Random.Range(minR, maxR + 1);
		int pointCount = 0;
		// Flags for atk, hp and aspd in that order; the first matching branch below sets them, and
		// a type named by no branch keeps all three.
		bool[] parameterIndexs = new bool[]{true, true, true};
		if(type == WeaponTypeEnum.Aura_A){
			parameterIndexs = new bool[]{false, true, false};
		}else if(type == WeaponTypeEnum.Aura_B){
			parameterIndexs = new bool[]{true, true, false};
		}else if(type == WeaponTypeEnum.Aura_C){
			parameterIndexs = new bool[]{false, true, true};
		}else if(
			   type == WeaponTypeEnum.Barrier_A 
			|| type == WeaponTypeEnum.Barrier_B 
			|| type == WeaponTypeEnum.Barrier_C
			|| type == WeaponTypeEnum.Aura_A 
			|| type == WeaponTypeEnum.Aura_B 
			|| type == WeaponTypeEnum.Aura_C
			|| type == WeaponTypeEnum.Heal_A
			|| type == WeaponTypeEnum.Heal_B
			|| type == WeaponTypeEnum.Heal_C
			|| type == WeaponTypeEnum.Parasol_A
			|| type == WeaponTypeEnum.Parasol_B
			|| type == WeaponTypeEnum.Parasol_C
			|| type == WeaponTypeEnum.Shield_A
			|| type == WeaponTypeEnum.Shield_B
			|| type == WeaponTypeEnum.Shield_C
		){
			parameterIndexs = new bool[]{false, true, false};
		}else if(
			type == WeaponTypeEnum.Laser_A
			|| type == WeaponTypeEnum.Laser_B
			|| type == WeaponTypeEnum.Laser_C
		){
			parameterIndexs = new bool[]{true, true, false};
		}else if(
			type == WeaponTypeEnum.Thunder_A
			|| type == WeaponTypeEnum.Thunder_B
			|| type == WeaponTypeEnum.Thunder_C
		){
			parameterIndexs = new bool[]{false, true, true};
		}

		foreach(bool val in parameterIndexs){
			if(val == true){
				pointCount += rank;
			}
		}

		int atk = parameterIndexs[0] ? 1 : 0;
		int hp = parameterIndexs[1] ? 1 : 0;
		int aspd = parameterIndexs[2] ? 1 : 0;

		// Takes the starting 1 of each enabled stat out of the pool; rank 3 with all three enabled
		// leaves 9 - 3 = 6 points to hand out.
		pointCount = pointCount - (atk + hp + aspd);
		while(pointCount > 0){
			for(int i = 0; i < 3; i++){
				// k never exceeds the remaining pool, so the pool cannot go negative; a draw for a
				// disabled stat spends nothing.
				int k = UnityEngine.Random.Range(1, (Mathf.Clamp(pointCount, 0, rankLimit)) + 1);
				int num = 0;
				if(i == 0 && parameterIndexs[i] == true){
					atk += k;
					num = k;
					if(atk> rankLimit){
						// Only the part that fit under the cap leaves the pool, so the overflow
						// goes to a later stat.
						num -= (atk - rankLimit);
						atk = rankLimit;
					}
				}else if(i == 1 && parameterIndexs[i] == true){
					hp += k;
					num = k;
					if(hp> rankLimit){
						num -= (hp - rankLimit);
						hp = rankLimit;
					}
				}else if(i == 2 && parameterIndexs[i] == true){
					aspd += k;
					num = k;
					if(aspd> rankLimit){
						num -= (aspd - rankLimit);
						aspd = rankLimit;
					}
				}
				pointCount -= num;

				if(pointCount <= 0){
					break;
				}
			}
		}

		Debug.Log(string.Format("RandomWeaponCreate: {0} [ Rank ({1}) : => ATK {2}, HP {3}, ASPD {4}]",
			                               type,
										   rank,
										   atk,
										   hp,
										   aspd));
		return new EquipWeaponData(type, false, rank, atk, hp, aspd);
	}
		
	/// <summary>
	/// Set in Start before the first load; pause handling and dataSave do nothing until then.
	/// </summary>
	private bool started;
	private void Start(){
		DontDestroyOnLoad(gameObject);
		prefabDatas = GetComponent<WeaponPrefabs>();

		started = true;
		dataLoad();
	}

	void OnApplicationPause(bool pause){
		if(!started){
			return;
		}
		if(pause){
			dataSave();
		}else{
			// dataLoad only fills null dictionaries, so resuming reloads nothing once both are
			// loaded.
			dataLoad();
		}
	}

	void OnApplicationQuit(){
		dataSave();
	}

	[HideInInspector]
	public string excelFilePath = string.Empty;

	/// <summary>
	/// List copy of the player data shown in the Inspector, refilled only when dataLoad reads from
	/// SaveManager.
	/// </summary>
	[SerializeField]
	private List<EquipWeaponData> equipDatasInspector = new List<EquipWeaponData>();

	/// <summary>
	/// Loads first so base data exists, then replaces all player data with rank 1 entries of 1/1/1
	/// for every type but None, owning only MachineGun_A; nothing is saved until dataSave runs.
	/// </summary>
	public void DebugReset(){
		dataLoad();
		Dictionary<WeaponTypeEnum, EquipWeaponData> temp = new Dictionary<WeaponTypeEnum, EquipWeaponData>();
		foreach (WeaponTypeEnum type in Enum.GetValues(typeof(WeaponTypeEnum))) {
			if(type == WeaponTypeEnum.None){
				continue;
			}

			bool haveWeapon = false;
			if(type == WeaponTypeEnum.MachineGun_A){
				haveWeapon = true;
			}

			EquipWeaponData data = new EquipWeaponData(type, haveWeapon, 1, 1, 1, 1);

			temp[type] = data;
		}

		equipWeaponDatas = temp;
	}
	
	/// <summary>
	/// If no base asset is found it returns before the player data is read.
	/// </summary>
	private void dataLoad(){
		if(baseWeaponDatas == null){
			if(excelData == null){
				// Falls back to the Resources asset when none is assigned in the Inspector.
				excelData = Resources.Load("BaseWeaponDatas") as ExcelBaseWeaponDataSO;
				if(excelData == null){
					Debug.LogError("WeaponDataManager initialize Error : ExcelData ScriptableObject was not Found");
					return;
				}
			}

			baseWeaponDatas = new Dictionary<WeaponTypeEnum, BaseWeaponData>();
			baseWeaponDatas.Clear();
			foreach (WeaponTypeEnum type in Enum.GetValues(typeof(WeaponTypeEnum))) {
				if(type == WeaponTypeEnum.None){
					continue;
				}

				bool isFound = false;
				// The first list entry of a type wins; a type with no entry is logged and left
				// out, so getBaseWeaponData later returns null for it.
				foreach(BaseWeaponData data in excelData.list){
					if(data.type == type){
						baseWeaponDatas[type] = data;
						isFound = true;
						break;
					}
				}

				if(!isFound){
					Debug.LogError("WeaponDataManager Error : ColudNot found BaseData in ExcelData " + type);
				}
			}

			Debug.Log("Base WeaponData loaded");
		}

		if(equipWeaponDatas == null){
			equipWeaponDatas = SaveManager.Instance.loadWeaponPointData();
			equipDatasInspector.Clear();
			foreach (KeyValuePair<WeaponTypeEnum , EquipWeaponData> item in equipWeaponDatas) {
				equipDatasInspector.Add(item.Value);
			}
			Debug.Log("Equip WeaponData loaded");
		}
		Debug.Log("WeaponData loaded");
	}

	/// <summary>
	/// Skipped before Start and while no player data is loaded.
	/// </summary>
	public void dataSave(){
		if(!started){
			return;
		}

		if(equipWeaponDatas != null){
			SaveManager.Instance.saveWeaponPointData(equipWeaponDatas);
		}
	}
}
