/*
 * Turns a nest's point allocation into battle stats and looks up nest prefabs by shape and size.
 * NestStatusData interpolates each stat linearly between the minimum and maximum values in the
 * player's nest base data, and resizes the weapon slot array while keeping equipped weapons that
 * still fit. NestDataManager maps each nest shape to its serialized prefab set in Awake, and both
 * getters clamp the size to 1..STATUS_MAX before indexing.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class NestStatusData{

	public NestPointData nestPoint;
	public int maxHP;

	public WeaponTypeEnum[] equipWeapons;
	public float weaponATKRate = 1.0f;
	public float weaponHPRate = 1.0f;
	public float aspdRate = 1.0f;
	public float speedRate = 1.0f;
	
	public NestStatusData(NestPointData pointData){
		changeStatus(pointData);
	}
	
	/// <summary>
	/// ポイント情報から巣のステータスを変更する
	/// </summary>
	public void changeStatus(NestPointData pointData){

		//巣のベースステータス情報
		PlayerNestBaseData nestBaseData = Singleton<PlayerDataManager>.Instance.getNestBaseData();

		// HP uses points/STATUS_MAX, so 0 points gives minHP and STATUS_MAX gives maxHP; for
		// example with STATUS_MAX 5, minHP 100, maxHP 200 and 3 points the result is 100 + 100 *
		// 0.6 = 160, truncated to int.
		maxHP = (int)(nestBaseData.minHP + (nestBaseData.maxHP - nestBaseData.minHP) * 
		            ((float)pointData.HP / Constants.Setting.STATUS_MAX));
		// The rates treat 1 point as the bottom: (points - 1)/(STATUS_MAX - 1) is 0 at 1 point and
		// 1 at STATUS_MAX.
		weaponATKRate = nestBaseData.minWeaponATK + 
			(nestBaseData.maxWeaponATK - nestBaseData.minWeaponATK) * 
				((float)(pointData.weaponATK - 1) / 
				 	(Constants.Setting.STATUS_MAX - 1));
		weaponHPRate = nestBaseData.minWeaponHP + 
			(nestBaseData.maxWeaponHP - nestBaseData.minWeaponHP) * 
				((float)(pointData.weaponHP - 1) / 
				 (Constants.Setting.STATUS_MAX - 1));
		// The attack-speed value runs the other way, using 1 minus the fraction, so more speed
		// points move it toward fastASPD; the same speed points also drive speedRate.
		aspdRate = nestBaseData.fastASPD + 
			(nestBaseData.lateASPD - nestBaseData.fastASPD) * 
				(1 - (float)(pointData.speed - 1) / 
				 (Constants.Setting.STATUS_MAX - 1));
		speedRate = nestBaseData.minRollSpeed + 
			(nestBaseData.maxRollSpeed - nestBaseData.minRollSpeed) * 
				((float)(pointData.speed - 1) / (Constants.Setting.STATUS_MAX - 1));
		
		//装備武器枠数変更
		WeaponTypeEnum[] weaponArray = 
			new WeaponTypeEnum[2 + pointData.size];
		for(int i = 0;i < weaponArray.Length;i++)
			weaponArray[i] = WeaponTypeEnum.None;
		// Weapons already equipped are copied over in order and any past the new slot count are
		// dropped, so 4 weapons into 3 slots keeps the first 3; on construction the field is still
		// null and all slots stay None.
		if(equipWeapons != null)
			for(int i = 0;i < equipWeapons.Length;i++){
				if(i >= weaponArray.Length) break;
				weaponArray[i] = equipWeapons[i];
			}
		equipWeapons = weaponArray;
		
		nestPoint = pointData;
	}
}

/// <summary>
/// 巣プレハブ
/// </summary>
[System.Serializable]
public class NestPrefabs{
	public BB_NestDamageSender[] nestPrefabs = new BB_NestDamageSender[1];
}

[System.Serializable]
public class NestPrefabsData{
	/// <summary>
	/// One entry per size level, read at index size - 1.
	/// </summary>
	public GameObject[] atlasPrefab = new GameObject[Constants.Setting.STATUS_MAX];
	public NestPrefabs[] spritePrefab = new NestPrefabs[Constants.Setting.STATUS_MAX];
}

/// <summary>
/// 巣のデータを管理
/// </summary>
public class NestDataManager : Singleton<NestDataManager> {

	//プレハブ
	[SerializeField]
	NestPrefabsData circleNest;
	[SerializeField]
	NestPrefabsData triangleNest;
	[SerializeField]
	NestPrefabsData squareNest;
	[SerializeField]
	NestPrefabsData doubleNest;
	[SerializeField]
	NestPrefabsData tripleNest;

    Dictionary<NestTypeEnum, NestPrefabsData> nestPrefabHash;

    ///<summary>
    /// ステージ選択時の巣プレハブを取得
    ///</summary>
    public GameObject getEquipSceneNestPrefab(NestTypeEnum type, int size){
		// Clamping keeps size - 1 inside the STATUS_MAX-long array; the map holds only the five
		// shapes filled in Awake.
		size = Mathf.Clamp(size, 1, Constants.Setting.STATUS_MAX);

		return nestPrefabHash[type].atlasPrefab[size - 1];
	}

    /// <summary>
    /// バトルシーンで使っている巣プレハブを取得
    /// </summary>
    public NestPrefabs getBattleSceneNestPrefab(NestTypeEnum type, int size)
    {
		size = Mathf.Clamp(size, 1, Constants.Setting.STATUS_MAX);

		return nestPrefabHash[type].spritePrefab[size - 1];
	}

	#region Unit Methods
	protected override void Awake(){
		base.Awake();

		// The map exists only after Awake, so the getters need this component to have woken first.
		nestPrefabHash = new Dictionary<NestTypeEnum, NestPrefabsData>();
		nestPrefabHash[NestTypeEnum.Circle] = circleNest;
		nestPrefabHash[NestTypeEnum.Triangle] = triangleNest;
		nestPrefabHash[NestTypeEnum.Square] = squareNest;
		nestPrefabHash[NestTypeEnum.Double] = doubleNest;
		nestPrefabHash[NestTypeEnum.Triple] = tripleNest;
	}

	#endregion

}
