/*
 * Keeps game settings and progress in PlayerPrefs through the ES2 save library, with encryption,
 * using one static settings object that Awake builds. The nested static classes and the instance
 * methods share one pattern: load returns the stored value when its key exists, otherwise it
 * writes and returns a default, and reset deletes the key and then calls load to rebuild that
 * default. Single values go through the generic save and load helpers. Lists and dictionaries of
 * records are written as comma-and-newline text by saveRaw and read back through loadRaw and
 * convertStringToList. Until Awake has created the settings, exist reports false and every write
 * is skipped, so loads hand back defaults that are not stored.
 */
using UnityEngine;
using System.Collections.Generic;

public class SaveManager : Singleton<SaveManager> {

	/// <summary>
	/// Stores a bool under its key, defaulting to false. The loaded flag makes save do nothing
	/// until load has run once. load sets the flag before writing its default, so that first write
	/// goes through.
	/// </summary>
	public static class OptionBattleSpeed{
		private static bool loaded = false;
		private static string KEY{
			get{return "OptionBattleSpeed";}
		}
		public static void save(bool on){
			if(!loaded)return;
			Singleton<SaveManager>.Instance.save(KEY,on);
		}
		public static bool load(){
			loaded = true;
			if(Singleton<SaveManager>.Instance.exist(KEY)){
				return Singleton<SaveManager>.Instance.load<bool>(KEY);
			}
			save(false);
			Debug.Log("create new OptionBattleSpeed");
			return false;
		}
		public static void delete(){
			if(Singleton<SaveManager>.Instance.exist(KEY)){
				Singleton<SaveManager>.Instance.delete(KEY);
			}
		}
	}

	/// <summary>
	/// Same guarded pattern as OptionBattleSpeed, but a missing key yields and stores true.
	/// </summary>
	public static class OptionBattleRec{
		private static bool loaded = false;
		private static string KEY{
			get{return "OptionBattleRec";}
		}
		public static void save(bool on){
			if(!loaded)return;
			Singleton<SaveManager>.Instance.save(KEY,on);
		}
		public static bool load(){
			loaded = true;
			if(Singleton<SaveManager>.Instance.exist(KEY)){
				return Singleton<SaveManager>.Instance.load<bool>(KEY);
			}
			save(true);
			Debug.Log("create new OptionBattleRec");
			return true;
		}
		public static void delete(){
			if(Singleton<SaveManager>.Instance.exist(KEY)){
				Singleton<SaveManager>.Instance.delete(KEY);
			}
		}
	}

	//保存しておくもの
	//最後にプレイした階級
	public static class LastPlayLevel{
		/// <summary>
		/// Guarded like the option classes above: save is ignored until load has run, and a missing
		/// key yields and stores level 1.
		/// </summary>
		private static bool loaded = false;
		private static string KEY{
			get{return "LastPlayLevel";}
		}
		public static void save(int lv){
			if(!loaded)return;
			Singleton<SaveManager>.Instance.save(KEY,lv);
		}
		public static int load(){
			loaded = true;
			if(Singleton<SaveManager>.Instance.exist(KEY)){
				return Singleton<SaveManager>.Instance.load<int>(KEY);
			}
			save(1);
			Debug.Log("create new LastPlayLevel");
			return 1;
		}
		public static void delete(){
			if(Singleton<SaveManager>.Instance.exist(KEY)){
				Singleton<SaveManager>.Instance.delete(KEY);
			}
		}
	}

	//ログインボーナス最終更新日
	public static class LoginBonus{
		private static bool loaded = false;
		private static string KEY{
			get{return "LoginBonus";}
		}
		public static void save(System.DateTime time){
			if(!loaded)return;
			// The DateTime is kept as its ToBinary long, which also carries its Kind, and
			// FromBinary in load restores it.
			long dt = time.ToBinary();
			Singleton<SaveManager>.Instance.save(KEY,dt);
		}
		public static System.DateTime load(){
			loaded = true;
			if(Singleton<SaveManager>.Instance.exist(KEY)){
				long dt = Singleton<SaveManager>.Instance.load<long>(KEY);
				return System.DateTime.FromBinary(dt);
			}
			// With no stored date, the default is one year before now rather than now, and it is
			// written so later loads return that same date.
			System.DateTime time = System.DateTime.Now;
			time = time.AddYears(-1);
			save(time);
			Debug.Log("create new login Date");
			return time;
		}
		public static void delete(){
			if(Singleton<SaveManager>.Instance.exist(KEY)){
				Singleton<SaveManager>.Instance.delete(KEY);
			}
		}
	}

	//シェアボーナス最終更新日
	public static class ShareBonus{
		/// <summary>
		/// Same scheme as LoginBonus under its own key: a ToBinary long, with a default of one year
		/// ago.
		/// </summary>
		private static bool loaded = false;
		private static string KEY{
			get{return "ShareBonus";}
		}
		public static void save(System.DateTime time){
			if(!loaded)return;
			long dt = time.ToBinary();
			Singleton<SaveManager>.Instance.save(KEY,dt);
		}
		public static System.DateTime load(){
			loaded = true;
			if(Singleton<SaveManager>.Instance.exist(KEY)){
				long dt = Singleton<SaveManager>.Instance.load<long>(KEY);
				return System.DateTime.FromBinary(dt);
			}
			System.DateTime time = System.DateTime.Now;
			time = time.AddYears(-1);
			save(time);
			Debug.Log("create new ShareBonus Date");
			return time;
		}
		public static void delete(){
			if(Singleton<SaveManager>.Instance.exist(KEY)){
				Singleton<SaveManager>.Instance.delete(KEY);
			}
		}
	}

	//戦闘速度上げるボーナス
	public static class BattleSpeedUp{
		/// <summary>
		/// Guarded bool like OptionBattleSpeed, default false, stored under a key that differs from
		/// the class name.
		/// </summary>
		private static bool loaded = false;
		private static string KEY{
			get{return "BattleSpeedUpItem";}
		}
		public static void save(bool on){
			if(!loaded)return;
			Singleton<SaveManager>.Instance.save(KEY,on);
		}
		public static bool load(){
			loaded = true;
			if(Singleton<SaveManager>.Instance.exist(KEY)){
				return Singleton<SaveManager>.Instance.load<bool>(KEY);
			}
			save(false);
			Debug.Log("create new BattleSpeedUp Date");
			return false;
		}
		public static void delete(){
			if(Singleton<SaveManager>.Instance.exist(KEY)){
				Singleton<SaveManager>.Instance.delete(KEY);
			}
		}
	}

	public static class TutorialStep{
		private static bool loaded = false;
		private static string KEY{
			get{return "TutorialStep";}
		}
		/// <summary>
		/// The step is stored as the enum's int value, so renumbering TutorialStepEnum members
		/// changes what saved data means.
		/// </summary>
		public static void save(TutorialStepEnum step){
			if(!loaded)return;
			Singleton<SaveManager>.Instance.save(KEY,(int)step);
		}
		public static TutorialStepEnum load(){
			loaded = true;
			if(Singleton<SaveManager>.Instance.exist(KEY)){
				// Any stored int is cast straight to the enum with no range check.
				int st = Singleton<SaveManager>.Instance.load<int>(KEY);
				return (TutorialStepEnum)st;
			}
			save(TutorialStepEnum.TutorialBegin); //チュートリアル開始の値
			Debug.Log("create new tutorialStep Data");
			return TutorialStepEnum.TutorialBegin;
		}
		public static void delete(){
			if(Singleton<SaveManager>.Instance.exist(KEY)){
				Singleton<SaveManager>.Instance.delete(KEY);
			}
		}
	}

	//チャレンジモードの進行情報
	public static class ChallengeCleared{
		private static bool loaded = false;
		private static string KEY{
			get{return "ChallengeCleared";}
		}
		/// <summary>
		/// The dictionary goes to saveHash whole; on a missing key, load returns an empty
		/// dictionary and stores it too.
		/// </summary>
		public static void save(Dictionary<string,bool> clearHash){
			if(!loaded)return;
			Singleton<SaveManager>.Instance.saveHash(KEY,clearHash);
		}
		public static Dictionary<string,bool> load(){
			loaded = true;
			if(Singleton<SaveManager>.Instance.exist(KEY)){
				// A null from loadHash is returned as it is here; no default replaces it in this
				// class.
				return Singleton<SaveManager>.Instance.loadHash<string,bool>(KEY);
			}
			Dictionary<string,bool> clearHash = new Dictionary<string, bool>();
			save(clearHash);
			Debug.Log("create new ChallengeCleared Data");
			return clearHash;
		}
		public static void delete(string id){
			if(Singleton<SaveManager>.Instance.exist(KEY)){
				Singleton<SaveManager>.Instance.delete(KEY);
			}
		}
	}

	//チャレンジモードプレイ回数
	public static class ChallengeCount{
		private static bool loaded = false;
		private static string KEY{
			get{return "ChallengeCount";}
		}
		/// <summary>
		/// Keys are written as enum member names, so saved counts do not depend on the members'
		/// numeric values. The None entry is never written.
		/// </summary>
		public static void save(Dictionary<ChallengeIDEnum,int> countHash){
			if(!loaded)return;
			Dictionary<string,int> hashdata = new Dictionary<string, int>();
			foreach(KeyValuePair<ChallengeIDEnum,int> kv in countHash){
				if(kv.Key == ChallengeIDEnum.None)continue;
				hashdata[kv.Key.ToString()] = kv.Value;
			}
			Singleton<SaveManager>.Instance.saveHash(KEY,hashdata);

		}
		public static Dictionary<ChallengeIDEnum,int> load(){
			loaded = true;
			// loadHash returns null when the stored data does not read; the default below replaces it.
			Dictionary<string,int> hashdata = Singleton<SaveManager>.Instance.exist(KEY) ? Singleton<SaveManager>.Instance.loadHash<string,int>(KEY) : null;
			if(hashdata != null){
				Dictionary<ChallengeIDEnum,int> countHash = new Dictionary<ChallengeIDEnum, int>();
				// Each stored name is compared with every enum member's name. A name with no match
				// stays None and is skipped, so entries for members that no longer exist are
				// dropped on load.
				foreach(KeyValuePair<string,int> kv in hashdata){
					ChallengeIDEnum id = ChallengeIDEnum.None;
					foreach(ChallengeIDEnum e in System.Enum.GetValues(typeof(ChallengeIDEnum))){
						//保存文字列と比較して保存データの型に変換
						if(kv.Key == e.ToString()){
							id = e;
							break;
						}
					}
					if(id == ChallengeIDEnum.None)continue;
					countHash[id] = kv.Value;
				}
				return countHash;
			}
			// The empty dictionary is saved at once, so the next load finds a readable entry under
			// the key.
			Dictionary<ChallengeIDEnum,int> chash = new Dictionary<ChallengeIDEnum, int>();
			save(chash);
			Debug.Log("create new ChallengeCount Data");
			return chash;
		}
		public static void delete(){
			if(Singleton<SaveManager>.Instance.exist(KEY)){
				Singleton<SaveManager>.Instance.delete(KEY);
			}
		}
	}
	


	/// <summary>
	/// Static ES2 settings shared by every helper below. It is null until the first Awake, and each
	/// helper checks it before touching storage.
	/// </summary>
	private static ES2Settings setting = null;
	/// <summary>
	/// Supplies the encryption password that Awake copies into setting.
	/// </summary>
	private string password{
		get{
			return "YOUR_ENCRYPTION_PASSWORD";
		}
	}

	//固定端末ID
	private string KEY_UserID{
		get{return "UniqueUserID";}
	}
	/// <summary>
	/// Returns a GUID string that is stored the first time and reused after that; after
	/// deleteUserID, the next call creates and stores a new one.
	/// </summary>
	public string loadUserID(){
		if(exist(KEY_UserID)){
			return load<string>(KEY_UserID);
		}
		//新規
		System.Guid guid = System.Guid.NewGuid();
		string id = guid.ToString();
		save(KEY_UserID,id);
		return id;
	}
	public void deleteUserID(){
		if(exist(KEY_UserID)){
			delete(KEY_UserID);
		}
	}

	//背景音楽オプション
	private string KEY_BGM{
		get{return "OnOffBGM";}
	}
	/// <summary>
	/// A plain on/off flag with no loaded guard. A missing key yields and stores true, and resetBGM
	/// restores that default by deleting the key and reloading.
	/// </summary>
	public void saveBGM(bool onoff){
		save(KEY_BGM,onoff);
	}
	public bool loadBGM(){
		if(exist(KEY_BGM)){
			return load<bool>(KEY_BGM);
		}
		saveBGM(true);//初期値
		return true;
	}
	public void resetBGM(){
		if(exist(KEY_BGM)){
			delete(KEY_BGM);
		}
		loadBGM();
	}

	//SEオプション
	private string KEY_SE{
		get{return "OnOffSE";}
	}
	/// <summary>
	/// Same as the BGM flag under its own key, default true.
	/// </summary>
	public void saveSE(bool onoff){
		save(KEY_SE,onoff);
	}
	public bool loadSE(){
		if(exist(KEY_SE)){
			return load<bool>(KEY_SE);
		}
		saveSE(true);//初期値
		return true;
	}
	public void resetSE(){
		if(exist(KEY_SE)){
			delete(KEY_SE);
		}
		loadSE();
	}

    //プッシュ通知オプション
    private string KEY_PushNotifi
    {
        get { return "OnOffPushNotifi"; }
    }
    /// <summary>
    /// Same on/off pattern as BGM and SE, default true.
    /// </summary>
    public void savePushNotifi(bool onoff)
    {
        save(KEY_PushNotifi, onoff);
    }
    public bool loadPushNotifi()
    {
        if (exist(KEY_PushNotifi))
        {
            return load<bool>(KEY_PushNotifi);
        }
        savePushNotifi(true);//初期値
        return true;
    }
    public void resetPushNotifi()
    {
        if (exist(KEY_PushNotifi))
        {
            delete(KEY_PushNotifi);
        }
        loadPushNotifi();
    }

	//ステージスコア
	private string KEY_StageScore{
		get{return "StageScore";}
	}
	/// <summary>
	/// One line per stage with eight comma-terminated fields in a fixed order: playable, wins,
	/// losses, perfect, score, fastest time, brake percentage, HP percentage. For example, a
	/// playable stage with 3 wins, 1 loss, not perfect, score 1200 and floats 45.5, 0.8 and 0.75
	/// becomes "1,3,1,0,1200,45.5,0.8,0.75,".
	/// </summary>
	public void saveStageScore(List<StageSaveData> datas){
		// A null or empty list writes nothing, leaving any earlier data in place.
		if(datas == null || datas.Count == 0){
			return;
		}
		string str = string.Empty;
		for(int i=0; i<datas.Count; i++){
			str += datas[i].playable?"1,":"0,";
			str += datas[i].winCount+",";
			str += datas[i].loseCout+",";
			str += datas[i].perfectCleared?"1,":"0,";
			str += datas[i].higeScore+",";
			// The invariant culture keeps the decimal point as '.', so a locale that uses ','
			// cannot add extra separators to a line.
			str += datas[i].fastestTime.ToString(System.Globalization.CultureInfo.InvariantCulture)+",";
			str += datas[i].bestBrakePer.ToString(System.Globalization.CultureInfo.InvariantCulture)+",";
			str += datas[i].bestHPPer.ToString(System.Globalization.CultureInfo.InvariantCulture)+",";
			// No newline follows the last record; the parser skips empty lines, so a trailing
			// newline would also read back the same.
			if(i != datas.Count-1){
				str += "\n"; //改行
			}
		}
		saveRaw(KEY_StageScore,str);
		Debug.Log("Save StageScore Data");
	}
	/// <summary>
	/// Parses the stored text into records, pads the list to the stage count, and falls back to a
	/// saved default list when the key is missing or every attempt fails.
	/// </summary>
	public List<StageSaveData> loadStageScore(){
		if(exist(KEY_StageScore)){
			int retry = 0;	//3回までリトライ
			while(true){
				List<StageSaveData> datas = new List<StageSaveData>();
				string retStr = loadRaw(KEY_StageScore);
				List<List<string>> arrays = convertStringToList(retStr);
				bool success = true;
				// Each line becomes one record. A line with fewer than eight fields, or one that
				// does not parse, throws and abandons the whole attempt rather than only that
				// line.
				foreach(List<string> strs in arrays){
					StageSaveData data = new StageSaveData();
					try{
						data.playable = strs[0]=="1";
						data.winCount = int.Parse(strs[1]);
						data.loseCout = int.Parse(strs[2]);
						data.perfectCleared = strs[3]=="1";
						data.higeScore = int.Parse(strs[4]);
						data.fastestTime = float.Parse(strs[5], System.Globalization.CultureInfo.InvariantCulture);
						data.bestBrakePer = float.Parse(strs[6], System.Globalization.CultureInfo.InvariantCulture);
						data.bestHPPer = float.Parse(strs[7], System.Globalization.CultureInfo.InvariantCulture);
					}
					catch(System.Exception e){
						Debug.LogError("loadStageScore failed : data parse Error "+e.Message);
						foreach(string s in strs){
							Debug.LogError(s);
						}
						success = false;
						break;
					}
					datas.Add(data);
				}
				if(success){ //リストが正しく保存できたら
					// Short lists are padded with fresh records up to maxStageNum, so stages added
					// after the data was saved still get entries.
					while(datas.Count < Singleton<StageDataManager>.Instance.maxStageNum()){
						StageSaveData data = new StageSaveData();
						// Only when padding starts from an empty list is the first stage marked
						// playable; records padded after existing ones keep the values a new
						// StageSaveData has.
						if(datas.Count==0){
							data.playable = true;
						}
						datas.Add(data);
					}
					Debug.Log("loadStageScore successed");
					return datas;
				}
				// retry starts at 0 and is checked after each failed attempt. Failures at 0, 1 and
				// 2 loop again, and a failure at 3 stops, so the text is read and parsed four
				// times at most.
				if(retry == 3){
					Debug.LogError("loadStageScore failed : data parse Error Retry Failed ....");
					break;
				}
				retry++;
			}
		}
		//読み込めなかったら0を返す
		List<StageSaveData> zero = new List<StageSaveData>();
		// Same padding as on success, used when the key is missing or the retries run out; the
		// result is saved so the next load reads it.
		while(zero.Count < Singleton<StageDataManager>.Instance.maxStageNum()){
			StageSaveData data = new StageSaveData();
			if(zero.Count==0){
				data.playable = true;
			}
			zero.Add(data);
		}
		saveStageScore(zero);//リセットしたら保存しておく
		return zero;
	}
	public void resetStageScore(){
		if(exist(KEY_StageScore)){
			delete(KEY_StageScore);
		}
		loadStageScore(); //全削除して作り直し
	}


	//拠点基礎データ
	private string KEY_NestData{
		get{return "MyNestPointData";}
	}
	/// <summary>
	/// Writes one line of six comma-terminated ints: size, HP, weapon attack, weapon HP, speed, and
	/// the type's enum value.
	/// </summary>
	public void saveNestPointData(NestPointData data){
		if(data == null){
			return;
		}
		string str = string.Empty;
		str += data.size+",";
		str += data.HP+",";
		str += data.weaponATK+",";
		str += data.weaponHP+",";
		str += data.speed+",";
		str += ((int)data.type).ToString()+",";
		saveRaw(KEY_NestData,str);
		Debug.Log("Save NestPoint Data");
	}
	public NestPointData loadNestPointData(){
		if(exist(KEY_NestData)){
			int retry = 0;	//3回までリトライ
			while(true){
				bool success = true;
				string retStr = loadRaw(KEY_NestData);
				List<List<string>> arrays = convertStringToList(retStr);
				// Only the first line is read; any further lines are ignored.
				List<string> strs = arrays[0];//1行目
				NestPointData data = new NestPointData();
				try{
					data.size = int.Parse(strs[0]);
					data.HP = int.Parse(strs[1]);
					data.weaponATK = int.Parse(strs[2]);
					data.weaponHP = int.Parse(strs[3]);
					data.speed = int.Parse(strs[4]);
					// The stored int is cast to NestTypeEnum without checking that it names a
					// member.
					data.type = (NestTypeEnum)int.Parse(strs[5]);
				}
				catch(System.Exception e){
					Debug.LogError("loadNestPointData failed : data parse Error "+e.Message);
					success = false;
				}
				if(success){
					Debug.Log("loadNestPointData successed");
					return data;
				}
				if(retry == 3){
					Debug.LogError("loadNestPointData failed : data parse Error Retry Failed ....");
					break;
				}
				retry++;
			}
		}
		//読み込めなかったら0を返す
		NestPointData zero = new NestPointData();
		// The default is whatever a new NestPointData holds, and it is saved immediately.
		saveNestPointData(zero);//リセットしたら保存しておく
		return zero;
	}
	public void resetNestPointData(){
		if(exist(KEY_NestData)){
			delete(KEY_NestData);
		}
		loadNestPointData(); //全削除して作り直し
	}



	//使用装備一覧
	private string KEY_CurrentEquipsData{
		get{return "MyCurrentEquipsData";}
	}
	/// <summary>
	/// Writes each slot's enum int followed by a comma on a single line, in slot order.
	/// </summary>
	public void saveCurrentEquipsData(WeaponTypeEnum[] equips){
		if(equips == null || equips.Length == 0){
			return;
		}
		string str = string.Empty;
		foreach(WeaponTypeEnum type in equips){
			str += ((int)type).ToString() + ",";
		}
		saveRaw(KEY_CurrentEquipsData,str);
		Debug.Log("Save Player Equip Data");
	}
	public WeaponTypeEnum[] loadCurrentEquipsData(){
		if(exist(KEY_CurrentEquipsData)){
			int retry = 0;	//3回までリトライ
			while(true){
				bool success = true;
				string retStr = loadRaw(KEY_CurrentEquipsData);
				List<List<string>> lists = convertStringToList(retStr);
				List<string> strs = lists[0];//基本1行目
				// The array length follows the number of stored fields, not a fixed slot count.
				WeaponTypeEnum[] wepons = new WeaponTypeEnum[strs.Count];
				try{
					for(int i=0;i<wepons.Length;i++){
						wepons[i] = WeaponTypeEnum.None;
						wepons[i] = (WeaponTypeEnum)int.Parse(strs[i]);
					}
				}
				catch(System.Exception e){
					Debug.LogError("loadEquipsData failed : data parse Error ["+e.Message+"]");
					success = false;
				}
				//正しく読み込めていたら
				if(success){
					Debug.Log("loadEquipsData successed");
					return wepons;
				}
				//条件満たしたら検索ループ終了
				if(retry == 3){
					Debug.LogError("loadEquipsData failed : data parse Error Retry Failed ....");
					break;
				}
				retry++;
			}
		}
		//読み込めなかったらデフォルトを返す
		WeaponTypeEnum[] def = new WeaponTypeEnum[3]; //3スロット
		def[0] = WeaponTypeEnum.MachineGun_A; //使用可能な機銃	
		def[1] = WeaponTypeEnum.None;
		def[2] = WeaponTypeEnum.None;
		saveCurrentEquipsData(def);
		return def;
	}
	public void resetCurrentEquipsData(){
		if(exist(KEY_CurrentEquipsData)){
			delete(KEY_CurrentEquipsData);
		}
		loadCurrentEquipsData(); //全削除して作り直し
	}


	//武器ポイント
	private string KEY_WeaponData{
		get{return "MyWeaponPointData";}
	}
	/// <summary>
	/// One line per weapon: type name, owned flag as 1 or 0, rank, then attack, HP and attack-speed
	/// points, each followed by a comma.
	/// </summary>
	public void saveWeaponPointData(Dictionary<WeaponTypeEnum,EquipWeaponData> weapons){
		if(weapons == null || weapons.Count == 0){
			return;
		}
		string str = string.Empty;
		foreach(KeyValuePair<WeaponTypeEnum,EquipWeaponData> kv in weapons){
			EquipWeaponData data = kv.Value;
			// The type is written by name and read back with Enum.Parse, so a name that matches no
			// member throws and fails that load attempt.
			str += data.type.ToString()+",";
			str += data.haveWeapon?"1,":"0,";
			str += data.rank+",";
			str += data.atk_point+",";
			str += data.hp_point+",";
			str += data.aspd_point+",";
			
			str+= "\n";
		}
		saveRaw(KEY_WeaponData,str);
		Debug.Log("Save WeaponPoint Data");
	}
	public Dictionary<WeaponTypeEnum,EquipWeaponData> loadWeaponPointData(){
		if(exist(KEY_WeaponData)){
			int retry = 0;	//3回までリトライ
			while(true){
				bool success = true;
				Dictionary<WeaponTypeEnum,EquipWeaponData> dic = new Dictionary<WeaponTypeEnum, EquipWeaponData>();
				string retStr = loadRaw(KEY_WeaponData);
				List<List<string>> arrays = convertStringToList(retStr);
				foreach(List<string> strs in arrays){
					try{
						WeaponTypeEnum type = (WeaponTypeEnum)System.Enum.Parse(typeof(WeaponTypeEnum),strs[0]);
						bool havep = strs[1]=="1";
						int rank = int.Parse(strs[2]);
						int atkp = int.Parse(strs[3]);
						int hpp = int.Parse(strs[4]);
						int aspdp = int.Parse(strs[5]);
						EquipWeaponData wdata = new EquipWeaponData(type,havep,rank,atkp,hpp,aspdp);
						// If two lines carry the same type, the later line overwrites the earlier
						// one.
						dic[type] = wdata;
					}
					catch(System.Exception e){
						Debug.LogError("loadWeaponData failed : data parse Error ["+e.Message+strs+"]");
						success = false;
						break;
					}
				}
				//正しく読み込めていたら
				if(success){
					//足りないデータをDefault登録
					foreach(WeaponTypeEnum type in System.Enum.GetValues(typeof(WeaponTypeEnum))){
						if(type == WeaponTypeEnum.None)continue;
						bool haveWep = false;
						if(type == WeaponTypeEnum.MachineGun_A){
							haveWep = true;	//機銃を初期装備に追加
						}
						//まだなかったら
						if(!dic.ContainsKey(type)){
							// Defaults are rank 1 and 1 point in each stat. Only MachineGun_A
							// starts owned.
							EquipWeaponData edata = new EquipWeaponData(type,haveWep,1,1,1,1);
							dic[type] = edata;
						}
					}
					return dic;
				}
				//条件満たしたら検索ループ終了
				if(retry == 3){
					Debug.LogError("loadWeaponData failed : data parse Error Retry Failed ....");
					break;
				}
				retry++;
			}
		}

		// Builds the full default set in the same way as the fill-in above, then saves it so the
		// key exists afterwards.
		Dictionary<WeaponTypeEnum,EquipWeaponData> d = new Dictionary<WeaponTypeEnum, EquipWeaponData>(); //初期値作成用
		//読み込めなかったら0を返す
		foreach(WeaponTypeEnum type in System.Enum.GetValues(typeof(WeaponTypeEnum))){
			if(type == WeaponTypeEnum.None)continue;
			bool haveWep = false;
			if(type == WeaponTypeEnum.MachineGun_A){
				haveWep = true;	//機銃を初期装備に追加
			}
			EquipWeaponData edata = new EquipWeaponData(type,haveWep,1,1,1,1);
			d[type] = edata;
		}
		saveWeaponPointData(d);//リセットしたら保存しておく
		Debug.Log("WeaponPointData initilaize");
		return d;
	}
	public void resetWeaponPointData(){
		if(exist(KEY_WeaponData)){
			delete(KEY_WeaponData);
		}
		loadWeaponPointData(); //全削除して作り直し
	}
	

	//ゲームフラグ
	private string KEY_GameFlagsData{
		get{return "GameFlagsData";}
	}
	/// <summary>
	/// One line per flag: the flag's int value, then 1 or 0, each followed by a comma.
	/// </summary>
	public void saveGameFlags(Dictionary<GameFlagEnum,bool> flagsData){
		if(flagsData == null || flagsData.Count == 0){
			return;
		}
		string str = string.Empty;
		foreach(KeyValuePair<GameFlagEnum,bool> kv in flagsData){
			str += ((int)kv.Key).ToString() + ",";
			str += kv.Value?"1,":"0,";
			str += "\n";
		}
		saveRaw(KEY_GameFlagsData,str);
		Debug.Log("Save GameFlags Data");
	}
	public Dictionary<GameFlagEnum,bool> loadGameFlags(){
		if(exist(KEY_GameFlagsData)){
			int retry = 0;	//3回までリトライ
			while(true){
				bool success = true;
				string retStr = loadRaw(KEY_GameFlagsData);
				List<List<string>> arrays = convertStringToList(retStr);
				Dictionary<GameFlagEnum,bool> flags = new Dictionary<GameFlagEnum, bool>();

				try{
					// All lines are parsed inside one try, so a single bad line fails the whole
					// attempt.
					foreach(List<string> strs in arrays){
						int i = int.Parse(strs[0]);
						GameFlagEnum flag = (GameFlagEnum)i;//フラグ
						bool boolparse = false;
						// Any value other than "1" reads as false.
						if(strs[1]=="1"){//booleanに
							boolparse = true;
						}
						flags[flag] = boolparse;	//ディクショナリ更新
					}
				}
				catch(System.Exception e){
					Debug.LogError("loadGameFlags failed : data parse Error ["+e.Message+"]");
					success = false;
				}
				//正しく読み込めていたら
				if(success){
					Debug.Log("loadGameFlags successed");
					// Flags missing from the stored text, including ones added to the enum later,
					// are filled in as false.
					foreach(GameFlagEnum flag in System.Enum.GetValues(typeof(GameFlagEnum))){
						if(!flags.ContainsKey(flag)){
							flags[flag] = false; //すべてfalseで初期化
						}
					}
					return flags;
				}
				//条件満たしたら検索ループ終了
				if(retry == 3){
					Debug.LogError("loadGameFlags failed : data parse Error Retry Failed ....");
					break;
				}
				retry++;
			}
		}
		//読み込めなかったらデフォルトを返す
		Dictionary<GameFlagEnum,bool> def = new Dictionary<GameFlagEnum, bool>();
		// The default covers every GameFlagEnum value, with no None skip, all set to false.
		foreach(GameFlagEnum flag in System.Enum.GetValues(typeof(GameFlagEnum))){
			def[flag] = false; //すべてfalseで初期化
		}
		saveGameFlags(def);
		return def;
	}
	public void resetGameFlags(){
		if(exist(KEY_GameFlagsData)){
			delete(KEY_GameFlagsData);
		}
		loadGameFlags(); //全削除して作り直し
	}

	//コイン
	private string KEY_CoinCount{
		get{return "CurrentCoinCount";}
	}
	public void saveCoinCount(int count){
		// A negative count is stored as 0 and anything above COIN_MAX as COIN_MAX; load returns
		// whatever was stored, with no further clamp.
		count = Mathf.Clamp(count,0,Constants.Setting.COIN_MAX);
		save(KEY_CoinCount,count);
	}
	public int loadCoinCount(){
		if(exist(KEY_CoinCount)){
			return load<int>(KEY_CoinCount);
		}
		//デフォルトをしてそのまま保存
		saveCoinCount(0);
		return 0;
	}
	public void resetCoinCount(){
		if(exist(KEY_CoinCount)){
			delete(KEY_CoinCount);
		}
		loadCoinCount(); //全削除して作り直し
	}

	//経験値
	private string KEY_PlayerExp{
		get{return "CurrentPlayerExp";}
	}
	public void savePlayerExp(int exp){
		// Clamped the same way as coins, to the range 0 to EXP_MAX.
		exp = Mathf.Clamp(exp,0,Constants.Setting.EXP_MAX);
		save(KEY_PlayerExp,exp);
	}
	public int loadPlayerExp(){
		if(exist(KEY_PlayerExp)){
			return load<int>(KEY_PlayerExp);
		}
		//デフォルトをしてそのまま保存
		savePlayerExp(0);
		return 0;
	}
	public void resetPlayerExp(){
		if(exist(KEY_PlayerExp)){
			delete(KEY_PlayerExp);
		}
		loadPlayerExp(); //全削除して作り直し
	}

	//アイテム
	private string KEY_ItemtCount{
		get{return "CurrentItemtCount";}
	}
	/// <summary>
	/// Each SpecialItemEnum member gets its own entry: the base key, an underscore, then the member
	/// name.
	/// </summary>
	private string getItemCountKey(SpecialItemEnum type){
		return KEY_ItemtCount+"_"+type.ToString();
	}
	public void saveItemCount(SpecialItemEnum type,int count){
		// Clamps to the range 0 to ITEM_MAX, the same effect as Mathf.Clamp.
		if(count < 0){
			count = 0;
		}
		if(count > Constants.Setting.ITEM_MAX){
			count = Constants.Setting.ITEM_MAX;
		}
		save(getItemCountKey(type),count);
	}
	public int loadItemCount(SpecialItemEnum type){
		if(exist(getItemCountKey(type))){
			return load<int>(getItemCountKey(type));
		}
		//デフォルトをしてそのまま保存
		saveItemCount(type,0);
		return 0;
	}
	public void resetItemCount(SpecialItemEnum type){
		if(exist(getItemCountKey(type))){
			delete(getItemCountKey(type));
		}
		loadItemCount(type);
	}

	//体力
	private string KEY_HealthCount{
		get{return "CurrentHealthCount";}
	}
	public void saveHealthCount(int count){
		// Clamped to the range 0 to HEALTH_MAX before storing.
		count = Mathf.Clamp(count,0,Constants.Setting.HEALTH_MAX);
		save(KEY_HealthCount,count);
	}
	public int loadHealthCount(){
		if(exist(KEY_HealthCount)){
			return load<int>(KEY_HealthCount);
		}
		//デフォルトをしてそのまま保存
		int healmax = Constants.Setting.HEALTH_MAX;
		saveHealthCount(healmax);
		return healmax;
	}
	public void resetHealthCount(){
		if(exist(KEY_HealthCount)){
			delete(KEY_HealthCount);
		}
		loadHealthCount(); //全削除して作り直し
	}

	//回復時間
	private string KEY_HealthTimer{
		get{return "HealthTimerDate";}
	}
	public void saveHealthTimer(System.DateTime time){
		long dt = time.ToBinary(); //intには桁数が足りないので
		save(KEY_HealthTimer,dt);
	}
	public System.DateTime loadHealthTimer(){
		if(exist(KEY_HealthTimer)){
			long dt = load<long>(KEY_HealthTimer);
			return System.DateTime.FromBinary(dt);
		}
		//デフォルトをしてそのまま保存
		System.DateTime t = System.DateTime.Now;
		saveHealthTimer(t);
		return t;
	}
	public void resetHealthTimer(){
		if(exist(KEY_HealthTimer)){
			delete(KEY_HealthTimer);
		}
		loadHealthTimer(); //全削除して作り直し
	}

	//ショップユーザーか(スターターパック課金済み)
	private string KEY_ShopUser{
		get{return "IsShopUser";}
	}
	public void saveShopUser(bool user){
		// A plain bool, default false when the key is missing.
		save(KEY_ShopUser,user);
	}
	public bool loadShopUser(){
		if(exist(KEY_ShopUser)){
			return load<bool>(KEY_ShopUser);
		}else{
			//デフォルトをしてそのまま保存
			saveShopUser(false);
			return false;
		}
	}
	public void resetShopUser(){
		if(exist(KEY_ShopUser)){
			delete(KEY_ShopUser);
		}
		loadShopUser(); //全削除して作り直し
	}


	//レビュー促し
	private string KEY_ReviewReminder{
		get{return "Review";}
	}
	public void saveReview(ReviewData data){
		// Writes three tagged values under the one key and commits them together with Save.
		using (ES2Writer writer = ES2Writer.Create(KEY_ReviewReminder,setting)) {
			writer.Write<float>(data.reviewedVersion, "version");
			writer.Write<bool>(data.notDispMessage,"notMessage");
			writer.Write<int>(data.count,"count");
			writer.Save();
		}
	}
	public ReviewData loadReview(){
		if(exist(KEY_ReviewReminder)){
			// Reads back by the same tag names that saveReview writes, so the tags in both methods
			// must stay in step.
			using (ES2Reader reader = ES2Reader.Create(KEY_ReviewReminder,setting)) {
				return new ReviewData(){
					reviewedVersion = reader.Read<float>("version"),
					notDispMessage = reader.Read<bool>("notMessage"),
					count = reader.Read<int>("count")
				};
			}
		}
		// The default is a new ReviewData, saved so the next load finds the key.
		ReviewData def = new ReviewData();
		saveReview(def);
		return def;
	}
	public void resetReview(){
		if(exist(KEY_ReviewReminder)){
			delete(KEY_ReviewReminder);
		}
		loadReview(); //全削除して作り直し
	}





	/// <summary>
	/// base.Awake runs first, then DontDestroyOnLoad keeps this object across scene loads. setting
	/// is static, so only the first Awake to find it null configures it.
	/// </summary>
	private void Awake(){
		base.Awake ();
		DontDestroyOnLoad (this.gameObject);
		if(setting == null){
			Debug.Log("Save Manager Awake");
			setting = new ES2Settings();
			// Entries live in PlayerPrefs, encrypted with the password property, with optimize
			// mode turned off.
			setting.saveLocation = ES2Settings.SaveLocation.PlayerPrefs;
			setting.optimizeMode = ES2Settings.OptimizeMode.None;
			setting.encrypt = true;             // To enable encryption
			setting.encryptionPassword = password;   //key
		}
	}

	//指定キーにデータ保存
	private void save<T>(string key,T value){
		// Generic single-value write, used by the option classes and the plain value methods.
		if(setting == null){
			Debug.Log("SaveData Save failed : ES2 not initialize");
			return;
		}
		if(key == null || value == null){
			if(key == null){Debug.Log("SaveData Save failed : key is null");}
			if(value == null){Debug.Log("SaveData Save failed : value is null");}
			return;
		}
		try{
			// The key is deleted before saving so that it holds only the new value. Only
			// ES2InvalidDataException is caught, so any other exception reaches the caller.
			ES2.Delete(key,setting);	//新規上書きで保存
			ES2.Save<T>(value,key,setting);
		}catch(ES2InvalidDataException e){
			Debug.LogError("SaveException : " + e.Message+"("+key+")");
		}
	}
	/// <summary>
	/// Dictionary counterpart of save, with the same checks and the same delete-then-save step.
	/// </summary>
	private void saveHash<T,V>(string key,Dictionary<T,V> hash){
		if(setting == null){
			Debug.Log("saveHashData Save failed : ES2 not initialize");
			return;
		}
		if(key == null || hash == null){
			if(key == null){Debug.Log("saveHashData Save failed : key is null");}
			if(hash == null){Debug.Log("saveHashData Save failed : hash is null");}
			return;
		}
		try{
			ES2.Delete(key,setting);	//新規上書きで保存
			ES2.Save<T,V>(hash,key,setting);
		}catch(ES2InvalidDataException e){
			Debug.LogError("SaveException : " + e.Message+"("+key+")");
		}
	}
	/// <summary>
	/// Stores the text built by the record save methods; loadRaw decodes it as UTF-8.
	/// </summary>
	private void saveRaw(string key,string data){
		if(setting == null){
			Debug.Log("SaveData Save failed : ES2 not initialize");
			return;
		}
		if(key == null || data == null){
			if(key == null){Debug.Log("SaveData saveRaw failed : key is null");}
			if(data == null){Debug.Log("SaveData saveRaw failed : bytes is null");}
			return;
		}
		try{
			ES2.Delete(key,setting);	//新規上書きで保存
			ES2.SaveRaw(data,key,setting);
		}catch(ES2InvalidDataException e){
			Debug.LogError("SaveRawException : " + e.Message+"("+key+")");
		}
	}

	/// <summary>
	/// Returns default(T) when setting is null, the key is null or missing, or the read throws
	/// ES2InvalidDataException. Callers therefore cannot tell a failed read from a stored value
	/// that equals the default.
	/// </summary>
	private T load<T>(string key){
		if(setting == null){
			Debug.Log("SaveData Save failed : ES2 not initialize");
			return default(T);
		}
		if(key == null){
			Debug.LogError("SaveData Load failed : key is null");
			return default(T);
		}
		if(exist(key) == false){
			Debug.LogError("SaveData Load failed : key is not exist");
			return default(T);
		}
		T ret = default(T);
		try{
			ret = ES2.Load<T>(key,setting);
		}catch(ES2InvalidDataException e){
			Debug.LogError("LoadException : " + e.Message+"("+key+")");
		}
		return ret;
	}

	/// <summary>
	/// Returns null on the same failures that make load return default(T).
	/// </summary>
	private Dictionary<T,U> loadHash<T,U>(string key){
		if(setting == null){
			Debug.Log("SaveHashData Load failed : ES2 not initialize");
			return null;
		}
		if(key == null){
			Debug.LogError("SaveHashData Load failed : key is null");
			return null;
		}
		if(exist(key) == false){
			Debug.LogError("SaveHashData Load failed : key is not exist");
			return null;
		}
		Dictionary<T,U> ret = null;
		try{
			ret = ES2.LoadDictionary<T,U>(key,setting);
		}catch(ES2InvalidDataException e){
			Debug.LogError("LoadException : " + e.Message+"("+key+")");
		}
		return ret;
	}
	/// <summary>
	/// Returns the stored bytes decoded as UTF-8, or null when setting is null, the key is null or
	/// missing, or the read throws ES2InvalidDataException.
	/// </summary>
	private string loadRaw(string key){
		if(setting == null){
			Debug.Log("SaveData Save failed : ES2 not initialize");
			return null;
		}
		if(key == null){
			Debug.LogError("SaveData loadRaw failed : key is null");
			return null;
		}
		if(exist(key) == false){
			Debug.LogError("SaveData loadRaw failed : key is not exist");
			return null;
		}
		string str = null;
		try{
			byte[] d = ES2.LoadRaw(key,setting);
			str = System.Text.Encoding.UTF8.GetString (d);	
		}catch(ES2InvalidDataException e){
			Debug.LogError("LoadRawException : " + e.Message+"("+key+")");
		}
		return str;
	}


	//指定キーの保存データが存在するかチェック
	private bool exist(string key){
		// Returns false when setting is null, which sends every load method down its default path
		// before Awake has run.
		if(setting == null){
			Debug.Log("SaveData Save failed : ES2 not initialize");
			return false;
		}
		if(key == null){
			Debug.LogError("SaveData  Exist failed : key is null");
			return false;
		}
		return ES2.Exists(key,setting);
	}

	//保存したデータ削除
	private void delete(string key){
		// Does nothing when setting or key is null.
		if(setting == null){
			Debug.Log("SaveData Save failed : ES2 not initialize");
			return;
		}
		if(key == null){
			Debug.LogError("SaveData reset failed : key is null");
			return;
		}
		ES2.Delete(key,setting);
	}

	//文字列を縦横のリストに変換
	private List<List<string>> convertStringToList(string str){
		//縦と横のリストに変換
		List<List<string>> allLines = new List<List<string>>();
		// Splits on the newline character, taken as a char from a one-character string.
		string[] lines = str.Split("\n"[0]);
		if(lines.Length > 0){
			//行分のループ
			foreach(string line in lines){
				if(line.Length == 0)continue;
				//1行の要素を取り出し
				List<string> line_elements = new List<string>();
				// Fields are split on ',' and empty ones are dropped, so the trailing comma adds
				// nothing. For example, "1,3,\n0,5," gives [["1","3"],["0","5"]], and a line with
				// no non-empty fields adds no row.
				string[] elements = line.Split(","[0]); //,区切りの文字列を配列に変換
				foreach(string ele in elements){
					if(ele.Length == 0)continue;
					line_elements.Add (ele);
				}	
				if(line_elements.Count > 0){
					allLines.Add (line_elements);
				}
			}
		}
		return allLines;
	}

}
