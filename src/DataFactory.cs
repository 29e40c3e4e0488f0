/*
 * Connects game state (GameData, Hero, PropPool) to the SQLite store that DbManager.GetInstance()
 * opens. Loaders read template tables into GameData maps; when GameData.forceChinese is false,
 * they swap in English name and detail text. Reset methods delete or overwrite user tables. Battle
 * scores and trial times keep a small table in which a new value overwrites the lowest row.
 * InitGridsSize reads GameData.curScene, so GetCurLevelDataInfo sets the scene before sizing the
 * grid.
 */
using System.Collections.Generic;
using System.Collections;
using Mono.Data.Sqlite;
using UnityEngine;

public partial class DataFactory
{
	public DataFactory ()
	{
	}

	/// <summary>
	/// Passes the id straight to TreasureClassAttribute.GetTcById; what comes back for an unknown
	/// id is up to that method.
	/// </summary>
	public static TreasureClassAttribute GetTreasureClassById (int tcId)
	{
		return TreasureClassAttribute.GetTcById (tcId);
	}

	/// <summary>
	/// Turns the scene's grid type into a SetGridSize call whose first argument is the C number of
	/// the enum name and whose second is the R number. For example, eR4C6 gives SetGridSize(6, 4).
	/// An enum value not listed leaves the size as it was, but the occupancy grid is still reset.
	/// </summary>
	public static void InitGridsSize ()
	{
		if (GameData.curScene != null) {
			switch (GameData.curScene.gridsType) {
			case SceneGridsType.eR4C5:
				GameMacro.SetGridSize(5, 4);
				break;
			case SceneGridsType.eR4C6:
				GameMacro.SetGridSize(6, 4);
				break;
			case SceneGridsType.eR4C7:
				GameMacro.SetGridSize(7, 4);
				break;
			case SceneGridsType.eR5C5:
				GameMacro.SetGridSize(5, 5);
				break;
			case SceneGridsType.eR5C6:
				GameMacro.SetGridSize(6, 5);
				break;
			case SceneGridsType.eR5C7:
				GameMacro.SetGridSize(7, 5);
				break;
			case SceneGridsType.eR6C8:
				GameMacro.SetGridSize(8, 6);
				break;
			case SceneGridsType.eR7C8:
				GameMacro.SetGridSize(8, 7);
				break;
			case SceneGridsType.eUnknow:
			case SceneGridsType.eDefault:
			case SceneGridsType.eR5C8:
				GameMacro.SetGridSize(8, 5);
				break;
			}
			// Called after the size is set so the grid is rebuilt with the new dimensions; nothing
			// runs when GameData.curScene is null.
			GridBase.ResetOccupancyMaskGrids();
		}
	}
	/// <summary>
	/// Delegates to SceneAttribute.GetByFloorAndMode; GetCurLevelDataInfo stores the result in
	/// GameData.curScene.
	/// </summary>
	public static SceneAttribute GetSceneAttribute(int floorNum, SceneMode sceneMode){
		return SceneAttribute.GetByFloorAndMode (floorNum, sceneMode);
	}
	
	/// <summary>
	/// For each entry that casts to EquipAttribute, removes the equip_prefix and equip_suffix rows
	/// keyed by its userEquipId. Null entries and entries of other types are passed over. Only
	/// affix rows are deleted here.
	/// </summary>
	protected static void DeleteEquipAffixes (ArrayList equipList)
	{
		for (int i =0; i< equipList.Count; i++) {
			EquipAttribute originEquip = equipList [i] as EquipAttribute;
			
			if (originEquip != null) {
				//delete db equip preifxs
				DbManager.GetInstance ().Delete ("equip_prefix", new string[]{ "user_equip_id" }, 
				                    new string[]{ originEquip.userEquipId.ToString () });
				
				//delete db equip suffix
				DbManager.GetInstance ().Delete ("equip_suffix", new string[]{ "user_equip_id" }, 
				                    new string[]{ originEquip.userEquipId.ToString () });
			}
		}
	}

	
	/// <summary>
	/// Rebuilds the stored equipment of the single Hero instance. It deletes the affixes of worn
	/// and carried items, then deletes every user_hero_equip row for hero.userHeroId. Each base
	/// equip id is then looked up in GameData.equipTypeMap and written back as equipped. The
	/// in-memory equipList and itemList are not cleared here.
	/// </summary>
	public static void ResetHeroEquips ()
	{
		Hero hero = Hero.GetInstance ();

		//delete db equip and preifx and suffix
		DeleteEquipAffixes (hero.equipList);
		DeleteEquipAffixes (hero.itemList);

		//delete db user_hero_equip
		DbManager.GetInstance ().Delete ("user_hero_equip", new string[]{ "user_hero_id" }, 
		                    new string[]{ hero.userHeroId.ToString () });

		//insert base equip
		for (int i=0; i<hero.baseEquipList.Count; i++) {

			// Deep-cloned so setting isEquiped does not change the shared template in
			// GameData.equipTypeMap.
			EquipAttribute gea = (EquipAttribute)((EquipAttribute)(GameData.equipTypeMap [hero.baseEquipList [i]])).DeepClone ();
			gea.isEquiped = true;
			// Each base item is stored through EquipDatabase.AddItem under the same userHeroId
			// whose rows were just deleted.
			EquipDatabase.AddItem (hero.userHeroId, gea);
		}

		//clear magic val in magicBltUI
		MagicBltUI.ResetMagicVal ();
	}

	/// <summary>
	/// Builds a row from the current run: scores is GameData.curGridCount, level is
	/// GameData.GetCurrentTask(), and heroId is the active hero's id.
	/// </summary>
	public static bool InsertBattleScores ()
	{
		int scores = GameData.curGridCount;
		int maxLevel = GameData.GetCurrentTask();
		int activeHeroId = Hero.GetInstance ().id;
		return InsertBattleScores (new BattleScoresAttribute () { heroId = activeHeroId, scores = scores, level = maxLevel });
	}

	/// <summary>
	/// Returns true only when the insert reports at least one affected row. A null argument returns
	/// false without touching the database.
	/// </summary>
	public static bool InsertBattleScores (BattleScoresAttribute bsa)
	{
		if (bsa != null) {
			string[] cols = new string[] { "scores", "hero_id", "level" };
			string[] colsvalue = new string[] { bsa.scores.ToString (), bsa.heroId.ToString (), bsa.level.ToString () };
			SqliteDataReader sdr = DbManager.GetInstance ().InsertIntoSpecific ("user_battle_scores", cols, colsvalue);
			if (sdr.RecordsAffected > 0) {
				sdr.Close ();
				return true;
			}
			sdr.Close ();
		}
		return false;
	}

	/// <summary>
	/// Caps user_battle_scores at num rows. Below the cap, the current run is inserted. At the cap,
	/// it overwrites every row equal to the minimum, but only if it beats that minimum. Example
	/// with num 5 and five rows whose lowest is 120: a run of 150 turns the 120 row into 150, while
	/// a run of 100 changes nothing. Only a failed insert returns false.
	/// </summary>
	public static bool SaveBattleScores (int num=5)
	{
		//时空通道数量小于num
		if(DbManager.GetInstance().GetRowCount("user_battle_scores")<num){
			return InsertBattleScores();
		}

		//新纪录高于时空通道最小者
		int minScore = GetMinBattleScore();
		if(GameData.curGridCount > minScore){
			string[] cols = new string[]{ "scores", "hero_id","level"};
			string[] colsvalue = new string[]{GameData.curGridCount.ToString(), Hero.GetInstance().id.ToString(),GameData.GetCurrentTask().ToString()};
			// The WHERE scores = minScore match updates every row tied at the minimum, so two rows
			// at 120 would both become 150.
			SqliteDataReader sdr = DbManager.GetInstance ().UpdateInto ("user_battle_scores", cols, colsvalue,"scores",minScore.ToString ());
			if (sdr.RecordsAffected > 0) {
				sdr.Close ();
				return true;
			}
			sdr.Close ();
		}
		return true;
	}

	public static bool UpdateTrialTime(long trailTime){
		string[] cols = new string[] { "trial_time" };
		string[] colsvalue = new string[] { trailTime.ToString() };
		// On an empty table GetMinTrialTime yields 0, so only rows whose trial_time is 0 can
		// match.
		string minTimeStamp = GetMinTrialTime().ToString();
		// Overwrites the row whose trial_time equals the value from GetMinTrialTime; the result is
		// true whether or not a row changed.
		SqliteDataReader sdr = DbManager.GetInstance ().UpdateInto ("trial_time", cols, colsvalue, "trial_time", minTimeStamp);
		if (sdr.RecordsAffected > 0) {
			sdr.Close ();
			return true;
		}
		sdr.Close ();
		return true;
	}

	/// <summary>
	/// Reads every PropAttribute row, rebuilds PropPool.randomRatioAdd from the drop-pool props and
	/// adds each prop to GameData.propMap by type. It returns false only when the loader returns
	/// null.
	/// </summary>
	public static bool  LoadProps(){
		List<PropAttribute> resultProps = DbObjectBase<PropAttribute>.getClassArray(false);
		if (resultProps == null)
			return false;
		
		PropPool.randomRatioAdd = 0;
		foreach (PropAttribute p in resultProps) {
			// When GameData.forceChinese is false, English name and detail replace the default text
			// in place.
			if(!GameData.forceChinese){
				p.name = p.nameEn;
				p.detail = p.detailEn;
			}
			if(p.isInDropPool){
				// Adds each drop-pool prop's weight to the pool total, which starts again from zero.
				PropPool.randomRatioAdd += p.dropBase;
			}
			// A type already in the map keeps its earlier object, so on a repeat load the new
			// object is only used for randomRatioAdd. Props of type eUnknow are never mapped.
			if(!GameData.propMap.ContainsKey(p.type) && (p.type != PropType.eUnknow))
				GameData.propMap.Add (p.type, p);
		}
		return true;
	}

	public static bool UpdateProp(int propId, bool isInDropPool ){
		// Delegates to PropAttribute.UpdateProp; ResetProps calls it with false for each drop-pool
		// prop.
		return PropAttribute.UpdateProp (propId, isInDropPool);
	}

	/// <summary>
	/// Returns the shop item list with text localized in place; a null result from the loader is
	/// passed on as null.
	/// </summary>
	public static List<ShopItemAttribute> GetShopItems(){
		List<ShopItemAttribute> sia = DbObjectBase<ShopItemAttribute>.getClassArray(false);
		if (sia == null)
			return null;
		foreach (ShopItemAttribute i in sia) {
			if(!GameData.forceChinese){
				i.name = i.nameEn;
				i.detail = i.detailEn;
			}
		}
		return sia;
	}

	/// <summary>
	/// Same load as GetShopItems, keyed by item type. Dictionary.Add throws ArgumentException if
	/// two rows share a type.
	/// </summary>
	public static Dictionary<ShopItemType,ShopItemAttribute> GetShopItemDict(){
		List<ShopItemAttribute> sia = DbObjectBase<ShopItemAttribute>.getClassArray(false);
		if (sia == null)
			return null;
		Dictionary<ShopItemType, ShopItemAttribute> result = new Dictionary<ShopItemType, ShopItemAttribute>();
		foreach (ShopItemAttribute i in sia) {
			if(!GameData.forceChinese){
				i.name = i.nameEn;
				i.detail = i.detailEn;
			}
			result.Add(i.type, i);
		}
		return result;
	}


	//reset property (return to 0), default is false;
	public static void ResetProps(){

		//need init again.
		LoadProps();
		// Default props, and props already outside the drop pool, are left untouched; every other
		// mapped prop is written back with isInDropPool false.
		foreach (PropAttribute pa in GameData.propMap.Values) {
			//DefaultProp & notInDropProp Shoudn't Registried
			if(!pa.isDefault && pa.isInDropPool){
				//insert
				UpdateProp(pa.id, false);
			}
		}
	}

	/// <summary>
	/// Updates the conquer checkpoint stored for GameData.uuid, empties the score table, then
	/// empties the hero tables through ClearHeroData.
	/// </summary>
	public static void  ResetGameData(){
		HeroDatabase.UpdateConquerCheckPoint (GameData.uuid, 5);
		DbManager.GetInstance().DeleteAll("user_battle_scores");

		ClearHeroData ();
	}

	/// <summary>
	/// Empties the two affix tables, user_hero_equip and user_hero, for all heroes and not only the
	/// active one.
	/// </summary>
	public static void ClearHeroData(){
		DbManager.GetInstance().DeleteAll("equip_prefix");
		DbManager.GetInstance().DeleteAll("equip_suffix");
		DbManager.GetInstance().DeleteAll("user_hero_equip");
		DbManager.GetInstance().DeleteAll("user_hero");
	}

	//key_value
	public static void  DeleteProperty(string key){
		// Deletes the properties row whose key column equals key; a missing key deletes nothing.
		SqliteDataReader sdr = DbManager.GetInstance ().Delete ("properties", new string[]{ "key" }, new string[]{ key });
		sdr.Close ();
	}

	public static void  ClearProperties(){
		SqliteDataReader sdr = DbManager.GetInstance ().DeleteAll ("properties");
		sdr.Close ();
	}

	/// <summary>
	/// Each SetProperty overload stores value.ToString() as text. InsertOrUpdateMultiple first
	/// looks up the key, then inserts a new row or updates the existing one.
	/// </summary>
	public static void SetProperty(string key, int value){
		SqliteDataReader sdr = DbManager.GetInstance ().InsertOrUpdateMultiple ("properties", new string[]{ "key", "value" }, new string[]{ key, value.ToString () },
		                                        new string[]{ "key" }, new string[]{ key });
		sdr.Close ();
	}
	public static void SetProperty(string key, float value){
		SqliteDataReader sdr = DbManager.GetInstance ().InsertOrUpdateMultiple ("properties", new string[]{ "key", "value" }, new string[]{ key, value.ToString () },
		                                        new string[]{ "key" }, new string[]{ key });
		sdr.Close ();
	}
	/// <summary>
	/// Boolean.ToString writes "True" or "False" into the value column.
	/// </summary>
	public static void SetProperty(string key, bool value){
		SqliteDataReader sdr = DbManager.GetInstance ().InsertOrUpdateMultiple ("properties", new string[]{ "key", "value" }, new string[]{ key, value.ToString () },
		                                        new string[]{ "key" }, new string[]{ key });
		sdr.Close ();
	}
	public static void SetProperty(string key, string value){
		SqliteDataReader sdr = DbManager.GetInstance ().InsertOrUpdateMultiple ("properties", new string[]{ "key", "value" }, new string[]{ key, value },
		                                        new string[]{ "key" }, new string[]{ key });
		sdr.Close ();
	}

	//auxiliary_templete
	public static void ResetAuxiliaryTemplates(){
		// Sets isShowed to 0 on every row of auxiliary_templete.
		SqliteDataReader sdr = DbManager.GetInstance().ExecuteQuery("UPDATE auxiliary_templete SET isShowed = 0");
		sdr.Close ();
	}

	//时空通道中最低的分数，没有记录时为0
	public static int GetMinBattleScore(){
		// On an empty table, SQL MIN returns one row holding NULL, so IsDBNull is what maps that
		// case to 0.
		SqliteDataReader sdr = DbManager.GetInstance ().SelectWhere ("user_battle_scores", new string[]{ "MIN(scores)" }, null, null, null);
		int minScore = (sdr.Read () && !sdr.IsDBNull (0)) ? System.Convert.ToInt32 (sdr.GetValue (0)) : 0;
		sdr.Close ();
		return minScore;
	}

	//trial_time中最早的时间，没有记录时为0
	public static long GetMinTrialTime(){
		SqliteDataReader sdr = DbManager.GetInstance ().SelectWhere ("trial_time", new string[]{ "MIN(trial_time)" }, null, null, null);
		long minTimeStamp = (sdr.Read () && !sdr.IsDBNull (0)) ? System.Convert.ToInt64 (sdr.GetValue (0)) : 0;
		sdr.Close ();
		return minTimeStamp;
	}

	//排名前num的分数，从高到低
	public static List<BattleScoresAttribute> GetRankingPerMonth(int num){
		// num is bound as parameter @p0 for the LIMIT. Each row becomes a BattleScoresAttribute
		// read in column order: scores, hero_id, level.
		SqliteDataReader sdr = DbManager.GetInstance ().ExecuteQuery ("SELECT scores, hero_id, level FROM user_battle_scores ORDER BY scores DESC LIMIT @p0", num.ToString ());
		List<BattleScoresAttribute> result = new List<BattleScoresAttribute> ();
		while (sdr.Read ()) {
			result.Add (new BattleScoresAttribute () { scores = System.Convert.ToInt32 (sdr.GetValue (0)), heroId = System.Convert.ToInt32 (sdr.GetValue (1)), level = System.Convert.ToInt32 (sdr.GetValue (2)) });
		}
		sdr.Close ();
		return result;
	}

	//properties中key的整数值，没有记录时为defaultValue
	public static int GetIntField(string key, int defaultValue){
		// Only the first matching row is read, and its text is parsed with int.Parse. Values
		// written by the int overload of SetProperty parse back to the same number.
		SqliteDataReader sdr = DbManager.GetInstance ().SelectWhere ("properties", new string[]{ "value" }, new string[]{ "key" }, new string[]{ "=" }, new string[]{ key });
		int value = sdr.Read () ? int.Parse (sdr.GetValue (0).ToString ()) : defaultValue;
		sdr.Close ();
		return value;
	}

	//gold_bag_templete中金币袋的金币数
	public static int GetGoldBagPriceById(int goldId){
		SqliteDataReader sdr = DbManager.GetInstance ().SelectWhere ("gold_bag_templete", new string[]{ "price" }, new string[]{ "id" }, new string[]{ "=" }, new string[]{ goldId.ToString () });
		int price = sdr.Read () ? System.Convert.ToInt32 (sdr.GetValue (0)) : 0;
		sdr.Close ();
		return price;
	}

	//本地化文字：键为LocalizationType的名称
	public static void InitlocalizationMap(){
		// Clearing first means ContainsKey only skips enum members that share a value, since
		// Enum.GetValues lists such aliases once each.
		GameData.gameLocalization.Clear ();
		foreach (LocalizationType type in System.Enum.GetValues (typeof(LocalizationType))) {
			if (!GameData.gameLocalization.ContainsKey (type))
				GameData.gameLocalization.Add (type, Localization.Get (type.ToString ()));
		}
	}

	public static void InitMonsterElement(){
		MonsterDatabase.CacheAllBossMonsters ();
	}

	public static void InitGridElement(){
		// Grid setup consists only of sizing, so GameData.curScene must already be set.
		InitGridsSize ();
	}

	public static void InitCharacteristicsElement(){
		LoadProps ();
	}

	public static void InitHeroElement(){
		HeroDatabase.LoadAllHeroesFromDatabase ();
	}

	//当前层的场景与怪物配置，并按场景设置格子尺寸
	public static SceneAttribute GetCurLevelDataInfo(int floorNum, bool isNearbyLevel){
		// The scene is stored before InitGridsSize runs, because that method reads
		// GameData.curScene.
		GameData.curScene = GetSceneAttribute (floorNum, GameData.sceneMode);
		GameData.curSceneMonster = MonsterDatabase.GetSceneMonsterByFloorNum (floorNum, false);
		InitGridsSize ();
		return GameData.curScene;
	}

	//辅助物（auxiliary_templete）
	public static void LoadAssist(){
		// Replaces GameData.auxMap with the map built by AuxiliaryAttribute.GetAuxiliaryMap.
		GameData.auxMap = AuxiliaryAttribute.GetAuxiliaryMap ();
	}

}
