/*
 * Builds monster data for a battle and places it on the board as game objects. The wave builders
 * split a source pool into melee and ranged lists held in static fields, draw deep clones from
 * them, apply level and elite stats, and pass the resulting ArrayList to GalGeneralMapMonsters,
 * which picks grid cells and calls GalOneMonster for each entry. Init must run before any spawn,
 * because every spawn reads its prefabs from the shared loading reference. The transform helpers
 * draw from whatever the last wave builder left in the static lists, and the GalCertainMonster
 * methods spawn single monsters at a given position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterFactory : MonoBehaviour
{
	/// <summary>
	/// Prefab source for every spawning method, assigned by Init.
	/// </summary>
	public static Loading loading;

	public MonsterFactory()
	{
	}

	/// <summary>
	/// Reset at the start of InitGalGeneralMonsters and set true only when the current floor has
	/// bosses.
	/// </summary>
	public static bool hasBossMonster = false;

	/// <summary>
	/// Melee (eClose) pool for common draws. GetRandomMonsterFromCommonMonsterList can remove
	/// entries from it once they have been drawn too often.
	/// </summary>
	protected static List<MonsterAttrClone> commonMonsterList = new List<MonsterAttrClone>();

	/// <summary>
	/// Ranged (eRemote) pool. Draws from it are uniform and have no per-type cap.
	/// </summary>
	protected static List<MonsterAttrClone> remoteMonsterList = new List<MonsterAttrClone>();

	/// <summary>
	/// Cursor for the first common draws, which walk commonMonsterList in order so each melee type
	/// appears once before random picks begin.
	/// </summary>
	protected static int monsterIdex = 0;

	/// <summary>
	/// Per-type cap for random melee draws, computed as wave size / pool size + 1. For example, 10
	/// monsters over 3 types gives 10/3+1 = 4.
	/// </summary>
	protected static int commonMonsterMaxCount = 0;

	/// <summary>
	/// Kept index-aligned with commonMonsterList, holding the draw count of each entry; one element
	/// is appended per sequential draw.
	/// </summary>
	protected static List<int> monsterCountRecord = new List<int>();

	/// <summary>
	/// Number of regular draws made by InitRandomGeneralMonsters.
	/// </summary>
	protected static int commonMonstersMaxCount = 0;

	/// <summary>
	/// Number of elite draws made by InitRandomGeneralMonsters.
	/// </summary>
	protected static int randomMonstersMaxCount = 0;

	public static void Init()
	{
		MonsterFactory.loading = GameData.loading;
	}

	/// <summary>
	/// Appends rather than replaces, so callers clear both lists first. Null entries and other
	/// range modes are skipped. The lists hold the map's own objects, which is why every draw
	/// deep-clones before changing stats.
	/// </summary>
	protected static void InitMonsterList()
	{
		foreach (MonsterAttrClone monsterAttrClone in GameData.mapMonsters.Values)
		{
			if (monsterAttrClone != null)
			{
				if (monsterAttrClone.rangeMode == AttackRange.eClose)
				{
					MonsterFactory.commonMonsterList.Add(monsterAttrClone);
				}
				else if (monsterAttrClone.rangeMode == AttackRange.eRemote)
				{
					MonsterFactory.remoteMonsterList.Add(monsterAttrClone);
				}
			}
		}
	}

	/// <summary>
	/// Builds the main wave. A boss floor spawns only its bosses and returns. Otherwise the floor's
	/// fixed elites come first, then totalNum random draws split by the scene's rates.
	/// </summary>
	public static void InitGalGeneralMonsters()
	{
		MonsterFactory.hasBossMonster = false;
		MonsterFactory.commonMonsterList.Clear();
		MonsterFactory.remoteMonsterList.Clear();
		SceneAttribute scene = GameData.curScene;
		SceneMonsterAttribute curSceneMonster = GameData.curSceneMonster;
		// The integer Random.Range excludes its maximum, so the +1 makes maxAppear inclusive.
		int totalNum = UnityEngine.Random.Range(curSceneMonster.minAppear, curSceneMonster.maxAppear + 1);
		// num counts elites and num2 counts ranged monsters; both are checked against the scene
		// caps below.
		int num = 0;
		int num2 = 0;
		MonsterFactory.InitMonsterList();
		MonsterFactory.monsterIdex = 0;
		MonsterFactory.commonMonsterMaxCount = totalNum / MonsterFactory.commonMonsterList.Count + 1;
		MonsterFactory.monsterCountRecord.Clear();
		ArrayList arrayList = new ArrayList();
		// Bosses get token coins and the eBoss type, and are placed through the boss overload at
		// the board centre. Setting isBossRound makes InitRandomGeneralMonsters return 0 for the
		// rest of the round.
		List<BossMonsterAttrClone> bossMonsterListBySceneFloor = MonsterDatabase.GetBossMonsterByFloorNum(scene.floor);
		if (bossMonsterListBySceneFloor != null && bossMonsterListBySceneFloor.Count > 0)
		{
			MonsterFactory.hasBossMonster = true;
			for (int i = 0; i < bossMonsterListBySceneFloor.Count; i++)
			{
				BossMonsterAttrClone bossMonsterAttrClone = bossMonsterListBySceneFloor[i];
				bossMonsterAttrClone.tokenCoins = UnityEngine.Random.Range(GameData.curSceneMonster.minTokenCoins, GameData.curSceneMonster.maxTokenCoins + 1);
				bossMonsterAttrClone.monsterLvlType = MonsterLevelType.eBoss;
				arrayList.Add(bossMonsterAttrClone);
				if (bossMonsterAttrClone.rangeMode == AttackRange.eRemote)
				{
					num2++;
				}
			}
			MonsterFactory.GalGeneralMapMonsters(arrayList);
			GameData.isBossRound = true;
			return;
		}
		// Each elite entry is cloned appearNums times, and every copy counts toward the elite and
		// ranged totals.
		List<MonsterAttrClone> commonMonstersBySceneId = MonsterDatabase.GetEliteMonsterList(scene.floor);
		for (int j = 0; j < commonMonstersBySceneId.Count; j++)
		{
			MonsterAttrClone monsterAttrClone = commonMonstersBySceneId[j];
			for (int k = 0; k < monsterAttrClone.appearNums; k++)
			{
				MonsterAttrClone monsterAttrClone2 = (MonsterAttrClone)monsterAttrClone.DeepClone();
				// The level step recomputes giveExp from the level, so in this order the elite
				// tripling of giveExp is replaced, while the doubled hp and damage remain.
				MonsterFactory.SetEliteMonsterAttribute(ref monsterAttrClone2);
				MonsterFactory.SetCommonMonsterLevelAttribute(ref monsterAttrClone2);
				arrayList.Add(monsterAttrClone2);
				num++;
				if (monsterAttrClone2.rangeMode == AttackRange.eRemote)
				{
					num2++;
				}
			}
		}
		// Share left for plain melee draws. With eliteMonsterRate 0.2 and remoteMonsterRate 0.1 it
		// is 0.7: rolls up to 0.7 give melee, rolls in (0.7, 0.9] give an elite, and rolls above
		// 0.9 try a ranged monster.
		float num3 = 1f - scene.eliteMonsterRate - scene.remoteMonsterRate;
		for (int l = 0; l < totalNum; l++)
		{
			float value = UnityEngine.Random.Range(0f, 1f);
			if (value <= num3)
			{
				arrayList.Add(MonsterFactory.GetRandomMonsterFromCommonMonsterList(false));
			}
			else if (value > num3 && value <= num3 + scene.eliteMonsterRate)
			{
				List<MonsterAttrClone> list = MonsterFactory.commonMonsterList;
				// An elite comes from the ranged pool with a 50% chance, and only while both the
				// elite cap and the ranged cap have room.
				if (MonsterFactory.remoteMonsterList.Count > 0 && num < scene.maxEliteMonster && num2 < scene.maxRemoteMonster)
				{
					float value2 = UnityEngine.Random.Range(0f, 1f);
					if (value2 >= 0f && value2 < 0.5f)
					{
						list = MonsterFactory.remoteMonsterList;
						num2++;
					}
				}
				int index = UnityEngine.Random.Range(0, list.Count);
				MonsterAttrClone monsterAttrClone2 = list[index].DeepClone<MonsterAttrClone>();
				// After the elite cap is reached, this slot still adds a monster, but only at a
				// normal level. Leveling runs first here, so the elite tripling of giveExp is
				// kept.
				if (num < scene.maxEliteMonster)
				{
					MonsterFactory.SetCommonMonsterLevelAttribute(ref monsterAttrClone2);
					MonsterFactory.SetEliteMonsterAttribute(ref monsterAttrClone2);
					num++;
				}
				else
				{
					MonsterFactory.SetCommonMonsterLevelAttribute(ref monsterAttrClone2);
				}
				arrayList.Add(monsterAttrClone2);
			}
			else if (MonsterFactory.remoteMonsterList.Count > 0 && num2 < scene.maxRemoteMonster)
			{
				arrayList.Add(MonsterFactory.GetRandomMonsterFromRemoteMonsterList());
				num2++;
			}
			else
			{
				arrayList.Add(MonsterFactory.GetRandomMonsterFromCommonMonsterList(false));
			}
		}
		// true makes the monsters start inactive and bound to their mask grids in GalOneMonster.
		bool clickAppear = true;
		MonsterFactory.GalGeneralMapMonsters(arrayList, clickAppear);
	}

	/// <summary>
	/// For example, a maxAppear of 7 gives floor(3.5) = 3 regular draws. The integer Range(1, 3)
	/// gives 1 or 2 elite draws.
	/// </summary>
	public static void InitRandomGeneralMonstersSizedByScene()
	{
		MonsterFactory.commonMonstersMaxCount = Mathf.FloorToInt((float)GameData.curSceneMonster.maxAppear / 2f);
		MonsterFactory.randomMonstersMaxCount = UnityEngine.Random.Range(1, 3);
	}

	/// <summary>
	/// Adds an extra batch and returns the number of monsters created. isLittleFellow selects the
	/// arena pool and arena sizes from SubSceneManager; otherwise the map pool and scene sizes are
	/// used.
	/// </summary>
	public static int InitRandomGeneralMonsters(bool isLittleFellow = false)
	{
		if (GameData.isBossRound)
		{
			return 0;
		}
		MonsterFactory.commonMonsterList.Clear();
		MonsterFactory.remoteMonsterList.Clear();
		SceneAttribute scene = GameData.curScene;
		int num = 0;
		if (isLittleFellow)
		{
			MonsterFactory.InitRandomMonsterListByScene();
		}
		else
		{
			MonsterFactory.InitMonsterList();
		}
		if (!isLittleFellow)
		{
			MonsterFactory.InitRandomGeneralMonstersSizedByScene();
		}
		else
		{
			MonsterFactory.InitRandomGeneralMonstersSizedBySubScene();
		}
		MonsterFactory.monsterIdex = 0;
		// Same per-type cap formula as the main wave, here based on the regular draw count.
		MonsterFactory.commonMonsterMaxCount = MonsterFactory.commonMonstersMaxCount / MonsterFactory.commonMonsterList.Count + 1;
		MonsterFactory.monsterCountRecord.Clear();
		ArrayList arrayList = new ArrayList();
		// This method has no elite band, so every roll above the melee share tries a ranged
		// monster.
		float num2 = 1f - scene.eliteMonsterRate - scene.remoteMonsterRate;
		for (int i = 0; i < MonsterFactory.commonMonstersMaxCount; i++)
		{
			float value = UnityEngine.Random.Range(0f, 1f);
			if (value <= num2)
			{
				arrayList.Add(MonsterFactory.GetRandomMonsterFromCommonMonsterList(false));
			}
			else if (MonsterFactory.remoteMonsterList.Count > 0 && num < scene.maxRemoteMonster)
			{
				arrayList.Add(MonsterFactory.GetRandomMonsterFromRemoteMonsterList());
				num++;
			}
			else
			{
				arrayList.Add(MonsterFactory.GetRandomMonsterFromCommonMonsterList(false));
			}
		}
		// Elite draws pick ranged or melee with even odds.
		for (int j = 0; j < MonsterFactory.randomMonstersMaxCount; j++)
		{
			float num3 = UnityEngine.Random.Range(0f, 1f);
			if (MonsterFactory.remoteMonsterList.Count == 0)
			{
				// Forcing 1 sends the roll to the melee branch when no ranged types exist.
				num3 = 1f;
			}
			MonsterAttrClone monsterAttrClone = null;
			if (num3 > 0.5f)
			{
				monsterAttrClone = MonsterFactory.GetRandomMonsterFromCommonMonsterList(false);
			}
			else
			{
				monsterAttrClone = MonsterFactory.GetRandomMonsterFromRemoteMonsterList();
			}
			// Leveling before the elite step keeps the tripled giveExp.
			MonsterFactory.SetCommonMonsterLevelAttribute(ref monsterAttrClone);
			MonsterFactory.SetEliteMonsterAttribute(ref monsterAttrClone);
			arrayList.Add(monsterAttrClone);
		}
		// Arena monsters appear active at once and are not bound to mask grids.
		bool clickAppear = !isLittleFellow;
		MonsterFactory.GalGeneralMapMonsters(arrayList, clickAppear);
		return arrayList.Count;
	}

	public static void InitRandomGeneralMonstersSizedBySubScene()
	{
		// The elite count is between 1 and maxEliteMonster inclusive.
		MonsterFactory.commonMonstersMaxCount = SubSceneManager._arenaAttr.maxCommonMonster;
		MonsterFactory.randomMonstersMaxCount = UnityEngine.Random.Range(1, SubSceneManager._arenaAttr.maxEliteMonster + 1);
	}

	/// <summary>
	/// Same melee/ranged split as InitMonsterList, sourced from the arena's monster list.
	/// </summary>
	protected static void InitRandomMonsterListByScene()
	{
		foreach (MonsterAttrClone monsterAttrClone in SubSceneManager._arenaAttr.monsterList)
		{
			if (monsterAttrClone != null)
			{
				if (monsterAttrClone.rangeMode == AttackRange.eClose)
				{
					MonsterFactory.commonMonsterList.Add(monsterAttrClone);
				}
				else if (monsterAttrClone.rangeMode == AttackRange.eRemote)
				{
					MonsterFactory.remoteMonsterList.Add(monsterAttrClone);
				}
			}
		}
	}

	/// <summary>
	/// Fills the special scene with maxNum monsters, all drawn from the map's ranged pool.
	/// </summary>
	public static void InitGalGeneralMonstersBySpecialWorkshop()
	{
		MonsterFactory.commonMonsterList.Clear();
		MonsterFactory.remoteMonsterList.Clear();
		MonsterFactory.InitMonsterList();
		ArrayList arrayList = new ArrayList();
		for (int i = 0; i < SpecialSceneManager.curSpecialScene.maxNum; i++)
		{
			arrayList.Add(MonsterFactory.GetRandomMonsterFromRemoteMonsterList());
		}
		bool clickAppear = true;
		MonsterFactory.GalGeneralMapMonsters(arrayList, clickAppear);
	}

	/// <summary>
	/// While the cursor is inside the list, draws go in order. After that the index is random and
	/// counted; when an entry's count passes commonMonsterMaxCount it is removed from both aligned
	/// lists. The draw that crosses the cap is still returned, so with a cap of 4 the fifth copy
	/// spawns and then the type leaves the pool. With isLittleFellow set, counts are neither
	/// updated nor checked.
	/// </summary>
	protected static MonsterAttrClone GetRandomMonsterFromCommonMonsterList(bool isLittleFellow = false)
	{
		MonsterAttrClone monsterAttrClone = null;
		if (MonsterFactory.monsterIdex < MonsterFactory.commonMonsterList.Count)
		{
			monsterAttrClone = MonsterFactory.commonMonsterList[MonsterFactory.monsterIdex].DeepClone<MonsterAttrClone>();
			MonsterFactory.monsterIdex++;
			MonsterFactory.monsterCountRecord.Add(1);
		}
		else
		{
			int index = UnityEngine.Random.Range(0, MonsterFactory.commonMonsterList.Count);
			monsterAttrClone = MonsterFactory.commonMonsterList[index].DeepClone<MonsterAttrClone>();
			if (!isLittleFellow)
			{
				MonsterFactory.monsterCountRecord[index]++;
				if (MonsterFactory.monsterCountRecord[index] > MonsterFactory.commonMonsterMaxCount)
				{
					MonsterFactory.commonMonsterList.RemoveAt(index);
					MonsterFactory.monsterCountRecord.RemoveAt(index);
				}
			}
		}
		MonsterFactory.SetCommonMonsterLevelAttribute(ref monsterAttrClone);
		return monsterAttrClone;
	}

	protected static MonsterAttrClone GetRandomMonsterFromRemoteMonsterList()
	{
		int index = UnityEngine.Random.Range(0, MonsterFactory.remoteMonsterList.Count);
		MonsterAttrClone monsterAttrClone = MonsterFactory.remoteMonsterList[index].DeepClone<MonsterAttrClone>();
		MonsterFactory.SetCommonMonsterLevelAttribute(ref monsterAttrClone);
		return monsterAttrClone;
	}

	/// <summary>
	/// The level is rolled in [minLvl, maxLvl], and a roll of 0 is replaced by minLvl. giveExp is
	/// the rounded product of giveExpMulti and the level's max exp; for example, 0.05 × 2000 gives
	/// 100. tcId is taken from the scene only when the clone has none (0).
	/// </summary>
	public static void SetCommonMonsterLevelAttribute(ref MonsterAttrClone monsterClone)
	{
		int num = UnityEngine.Random.Range(GameData.curSceneMonster.minLvl, GameData.curSceneMonster.maxLvl + 1);
		if (num == 0)
		{
			num = GameData.curSceneMonster.minLvl;
		}
		monsterClone.level = num;
		int expCurrLevelConfig = HeroDatabase.GetMaxExpByLevel(monsterClone.level);
		monsterClone.giveExp = (float)Mathf.RoundToInt(monsterClone.giveExpMulti * (float)expCurrLevelConfig);
		if (monsterClone.tcId == 0)
		{
			monsterClone.tcId = GameData.curSceneMonster.tcId;
		}
	}

	/// <summary>
	/// Doubles hp and damage, triples giveExp, gives token coins half the time, and overrides tcId
	/// when the scene's elite value is non-zero. It then adds at most one elite affix, the first
	/// eligible one in list order. A melee monster skips eEliteGridLock if it already has a
	/// physical or magical immunity, a ranged monster always skips eEliteGridLock, and other range
	/// modes get no affix.
	/// </summary>
	public static void SetEliteMonsterAttribute(ref MonsterAttrClone monsterClone)
	{
		Debug.Log("Init Elite monster");
		monsterClone.hp *= 2f;
		monsterClone.damage *= 2f;
		monsterClone.giveExp *= 3f;
		if (UnityEngine.Random.Range(0f, 1f) <= 0.5f)
		{
			monsterClone.tokenCoins = UnityEngine.Random.Range(GameData.curSceneMonster.minTokenCoins, GameData.curSceneMonster.maxTokenCoins + 1);
		}
		monsterClone.monsterLvlType = MonsterLevelType.eElite;
		if (GameData.curSceneMonster.eliteTcId != 0)
		{
			monsterClone.tcId = GameData.curSceneMonster.eliteTcId;
		}
		List<MonsterAffixAttribute> affixListByType = MonsterDatabase.GetAffixListByType(MonsterAffixAttributeType.eElite);
		if (affixListByType != null)
		{
			for (int i = 0; i < affixListByType.Count; i++)
			{
				bool flag = false;
				if (monsterClone.rangeMode == AttackRange.eClose)
				{
					MonsterAffixAttribute monsterAffixAttribute = affixListByType[i];
					for (int j = 0; j < monsterClone.affixList.Count; j++)
					{
						MonsterAffixAttribute monsterAffixAttribute2 = (MonsterAffixAttribute)monsterClone.affixList[j];
						if ((monsterAffixAttribute2.type == MonsterAffixType.ePhysicalImmune || monsterAffixAttribute2.type == MonsterAffixType.eMagicalImmune) && monsterAffixAttribute.type == MonsterAffixType.eEliteGridLock)
						{
							flag = true;
							break;
						}
					}
					if (flag)
					{
						continue;
					}
					monsterClone.affixList.Add(affixListByType[i]);
					break;
				}
				else
				{
					if (monsterClone.rangeMode != AttackRange.eRemote)
					{
						break;
					}
					MonsterAffixAttribute monsterAffixAttribute3 = affixListByType[i];
					if (monsterAffixAttribute3.type == MonsterAffixType.eEliteGridLock)
					{
						continue;
					}
					monsterClone.affixList.Add(monsterAffixAttribute3);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Starts from every screen grid cell, removes masked cells, then tries random cells. A cell is
	/// used only if none of the cells getDoorBaseGrid returns for it is already taken; otherwise it
	/// is set aside. Every tried cell leaves the candidate list. Once no candidates remain, the
	/// remaining monsters go to random set-aside cells, which may repeat.
	/// </summary>
	public static void GalGeneralMapMonsters(ArrayList monsters, bool isClickAppear = true)
	{
		List<Vector2> list = new List<Vector2>();
		list = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
		List<Vector2> initPosListByIgnoreList = GridWork.GetInitPosListByIgnoreList(MaskControl.instance.maskMatrix);
		for (int i = 0; i < initPosListByIgnoreList.Count; i++)
		{
			list.Remove(initPosListByIgnoreList[i]);
		}
		// Cells that already hold a monster from this call.
		List<Vector2> list2 = new List<Vector2>();
		// Cells rejected for being next to an occupied cell, used as the fallback pool.
		List<Vector2> list3 = new List<Vector2>();
		GameObject gameObject = GameData.GetSceneElement("battleLayer2");
		int num = 0;
		while (num < monsters.Count)
		{
			if (list.Count == 0)
			{
				int index = UnityEngine.Random.Range(0, list3.Count);
				Vector2 vector = list3[index];
				MonsterFactory.GalOneMonster(gameObject, monsters[num] as MonsterAttrClone, (int)vector.x, (int)vector.y, isClickAppear);
				num++;
			}
			else
			{
				int index2 = UnityEngine.Random.Range(0, list.Count);
				Vector2 vector2 = list[index2];
				List<Vector2> around4GridPosListByPos = GameData.getDoorBaseGrid(vector2);
				bool flag = true;
				for (int j = 0; j < around4GridPosListByPos.Count; j++)
				{
					if (list2.Contains(around4GridPosListByPos[j]))
					{
						flag = false;
						break;
					}
				}
				if (flag)
				{
					list2.Add(vector2);
					int x = (int)vector2.x;
					int y = (int)vector2.y;
					MonsterFactory.GalOneMonster(gameObject, monsters[num] as MonsterAttrClone, x, y, isClickAppear);
					num++;
				}
				else
				{
					list3.Add(vector2);
				}
				list.RemoveAt(index2);
			}
		}
	}

	/// <summary>
	/// Every boss in the list is sent to the same central cell, (rows/2, columns/2).
	/// </summary>
	public static void GalGeneralMapMonsters(ArrayList monsters)
	{
		for (int i = 0; i < monsters.Count; i++)
		{
			BossMonsterAttrClone bossMonsterAttrClone = (BossMonsterAttrClone)monsters[i];
			int num = GameMacro.rows / 2;
			int num2 = GameMacro.columns / 2;
			MonsterFactory.GalOneMonster(bossMonsterAttrClone, num, num2, null);
		}
	}

	/// <summary>
	/// Defaults to the large prefab and keeps the object inactive while it is set up. The generic
	/// Monster is registered in monsterList, and in remoteMonsterList if ranged, before any swap.
	/// For the three listed boss types, a specialised component is added, handed the old one
	/// through InActive, and the old one is destroyed; the object is then activated and the
	/// specialised component returned. Any other case returns null and leaves the object inactive.
	/// </summary>
	public static Monster GalOneMonster(BossMonsterAttrClone monsterClone, int i, int j, GameObject prefab = null)
	{
		GameObject gameObject = GameData.GetSceneElement("battleLayer2");
		if (prefab == null)
		{
			prefab = MonsterFactory.loading.monsterPrefab120;
		}
		if (monsterClone != null && prefab != null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(prefab) as GameObject;
			gameObject2.SetActive(false);
			gameObject2.name = "monster_" + i.ToString() + j.ToString();
			gameObject2.transform.parent = gameObject.transform;
			// z is -1 here, against 0 in the regular overload.
			gameObject2.transform.localPosition = GridBase.MatrixFit(i, j, -1f);
			gameObject2.transform.localScale = new Vector3(1f, 1f, 1f);
			Monster monster = Actor.GetActorComponent(gameObject2) as Monster;
			if (monster)
			{
				monster.MatrixPos = new Vector2((float)i, (float)j);
				monster.Init();
				monsterClone.SetToMonster(monster);
				monster.GalOccupiedGrids();
				GameData.monsterList.Add(monster);
				monster.FitPosition();
				UISprite uISprite = monster.bgComponent;
				uISprite.gameObject.SetActive(false);
				if (monster && monster.rangeMode == AttackRange.eRemote)
				{
					GameData.remoteMonsterList.Add(monster);
				}
				if (monsterClone.monsterLvlType == MonsterLevelType.eBoss)
				{
					Monster monster2 = null;
					switch (monsterClone.monsterType)
					{
					case MonsterType.eSpawnerBoss:
						monster2 = gameObject2.AddComponent<SpawnerBossMonster>();
						break;
					case MonsterType.eClonerBoss:
						monster2 = gameObject2.AddComponent<ClonerBossMonster>();
						break;
					case MonsterType.eIronThroneBoss:
					{
						// This boss also gets a background mask sprite at its position on the same
						// layer.
						IronThroneBossMonster ironThroneBossMonster = gameObject2.AddComponent<IronThroneBossMonster>();
						monster2 = ironThroneBossMonster;
						GameObject original = Resources.Load<GameObject>(GameData.GetBattlePath("monster_boss_bg_mask"));
						GameObject gameObject3 = UnityEngine.Object.Instantiate(original) as GameObject;
						gameObject3.name = "monster_" + i.ToString() + j.ToString() + "_bgMask";
						gameObject3.transform.parent = gameObject.transform;
						gameObject3.transform.localPosition = gameObject2.transform.localPosition;
						gameObject3.transform.localScale = new Vector3(1f, 1f, 1f);
						ironThroneBossMonster.bgMask = gameObject3.GetComponent<UISprite>();
						break;
					}
					}
					if (monster2 != null)
					{
						monster.InActive(monster2);
						UnityEngine.Object.Destroy(monster);
						gameObject2.SetActive(true);
						MonsterFactory.ActiveSkillCheck(monster2);
						return monster2;
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Fetches the mask grid for the cell before spawning. With isClickAppear, the object starts
	/// inactive and the grid is bound to it as eMonster. Otherwise it stays active and unbound.
	/// </summary>
	public static void GalOneMonster(GameObject layer, MonsterAttrClone monsterClone, int i, int j, bool isClickAppear)
	{
		MaskGrid gridObjectByMatrixPos = GridWork.GetMaskGrid(new Vector2((float)i, (float)j));
		MonsterAttrClone monsterAttrClone = monsterClone;
		GameObject prefab = MonsterFactory.loading.monsterPrefab;
		if (prefab != null)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(prefab) as GameObject;
			if (isClickAppear)
			{
				gameObject.SetActive(false);
			}
			gameObject.name = "monster_" + i.ToString() + j.ToString();
			gameObject.transform.parent = layer.transform;
			gameObject.transform.localPosition = GridBase.MatrixFit(i, j, 0f);
			gameObject.transform.localScale = Vector3.one;
			Monster monster = Actor.GetActorComponent(gameObject) as Monster;
			if (monster)
			{
				monster.MatrixPos = new Vector2((float)i, (float)j);
				monster.Init();
				monsterAttrClone.SetToMonster(monster);
				// Occupied grids are marked after MatrixPos and the clone data have been set.
				monster.GalOccupiedGrids();
				GameData.monsterList.Add(monster);
				if (monster && monster.rangeMode == AttackRange.eRemote)
				{
					GameData.remoteMonsterList.Add(monster);
				}
				if (gridObjectByMatrixPos != null && isClickAppear)
				{
					gridObjectByMatrixPos.bindObject = gameObject;
					gridObjectByMatrixPos.bindType = MaskGridBindType.eMonster;
				}
				MonsterFactory.ActiveSkillCheck(monster);
			}
		}
	}

	/// <summary>
	/// Spawns a random map monster at a local position, using the matrix cell given by
	/// MaskGrid.GetMatrixPos, with z at -2. Unlike GalOneMonster, this does not call Monster.Init
	/// or add to remoteMonsterList.
	/// </summary>
	public static Monster GalCertainMonsterByMovePos(Vector3 vector3)
	{
		Monster result = null;
		SceneAttribute curScene = GameData.curScene;
		List<MonsterAttrClone> list = new List<MonsterAttrClone>();
		foreach (MonsterAttrClone monsterAttrClone in GameData.mapMonsters.Values)
		{
			if (monsterAttrClone != null)
			{
				list.Add(monsterAttrClone);
			}
		}
		GameObject parent = GameData.GetSceneElement("battleLayer2");
		int index = UnityEngine.Random.Range(0, list.Count);
		MonsterAttrClone monsterClone = list[index].DeepClone<MonsterAttrClone>();
		MonsterFactory.SetCommonMonsterLevelAttribute(ref monsterClone);
		GameObject monsterPrefab = MonsterFactory.loading.monsterPrefab;
		if (monsterPrefab != null)
		{
			Vector2 vector2 = MaskGrid.GetMatrixPos(vector3);
			GameObject gameObject = UnityEngine.Object.Instantiate(monsterPrefab) as GameObject;
			gameObject.name = "monster_" + vector2.x.ToString() + vector2.y.ToString();
			gameObject.transform.parent = parent.transform;
			gameObject.transform.localPosition = new Vector3(vector3.x, vector3.y, -2f);
			gameObject.transform.localScale = Vector3.one;
			gameObject.SetActive(true);
			result = (Actor.GetActorComponent(gameObject) as Monster);
			if (result)
			{
				result.MatrixPos = MaskGrid.GetMatrixPos(vector3);
				monsterClone.SetToMonster(result);
				result.GalOccupiedGrids();
				MonsterFactory.ActiveSkillCheck(result);
				GameData.monsterList.Add(result);
			}
		}
		return result;
	}

	/// <summary>
	/// Builds the monster from its id at a random scene level. It is added to
	/// curLittleFellowMonster at most once and to monsterList.
	/// </summary>
	public static Monster GalCertainMonsterById(int id, Vector3 vector3)
	{
		Monster result = null;
		GameObject parent = GameData.GetSceneElement("battleLayer2");
		MonsterAttrClone monsterAttrClone = MonsterAttrClone.GetMonsterById(id, true);
		MonsterFactory.SetCommonMonsterLevelAttribute(ref monsterAttrClone);
		GameObject monsterPrefab = MonsterFactory.loading.monsterPrefab;
		if (monsterPrefab != null)
		{
			Vector2 vector2 = MaskGrid.GetMatrixPos(vector3);
			GameObject gameObject = UnityEngine.Object.Instantiate(monsterPrefab) as GameObject;
			gameObject.name = "monster_" + vector2.x.ToString() + vector2.y.ToString();
			gameObject.transform.parent = parent.transform;
			gameObject.transform.localPosition = new Vector3(vector3.x, vector3.y, -2f);
			gameObject.transform.localScale = Vector3.one;
			result = (Actor.GetActorComponent(gameObject) as Monster);
			if (result)
			{
				if (GameData.curLittleFellowMonster.IndexOf(result) == -1)
				{
					GameData.curLittleFellowMonster.Add(result);
				}
				result.MatrixPos = MaskGrid.GetMatrixPos(vector3);
				monsterAttrClone.SetToMonster(result);
				result.GalOccupiedGrids();
				MonsterFactory.ActiveSkillCheck(result);
				GameData.monsterList.Add(result);
			}
		}
		return result;
	}

	/// <summary>
	/// The size type only selects the prefab. The clone is applied as given, with no leveling, so
	/// the caller sets its stats first.
	/// </summary>
	public static Monster GalCertainMonsterByMonsterClone(MonsterAttrClone monsterClone, Vector3 vector3, MonsterSizeType monsterSizeType = MonsterSizeType.eNormal)
	{
		Monster result = null;
		GameObject parent = GameData.GetSceneElement("battleLayer2");
		GameObject monsterPrefab = MonsterFactory.loading.monsterPrefab;
		switch (monsterSizeType)
		{
		case MonsterSizeType.eNormal:
			monsterPrefab = MonsterFactory.loading.monsterPrefab;
			break;
		case MonsterSizeType.eMedium:
			monsterPrefab = MonsterFactory.loading.monsterPrefab80;
			break;
		case MonsterSizeType.eLarge:
			monsterPrefab = MonsterFactory.loading.monsterPrefab120;
			break;
		}
		if (monsterPrefab != null)
		{
			Vector2 vector2 = MaskGrid.GetMatrixPos(vector3);
			GameObject gameObject = UnityEngine.Object.Instantiate(monsterPrefab) as GameObject;
			gameObject.name = "monster_" + vector2.x.ToString() + vector2.y.ToString();
			gameObject.transform.parent = parent.transform;
			gameObject.transform.localPosition = new Vector3(vector3.x, vector3.y, -2f);
			gameObject.transform.localScale = Vector3.one;
			gameObject.SetActive(true);
			result = (Actor.GetActorComponent(gameObject) as Monster);
			if (result)
			{
				result.MatrixPos = MaskGrid.GetMatrixPos(vector3);
				monsterClone.SetToMonster(result);
				result.GalOccupiedGrids();
				MonsterFactory.ActiveSkillCheck(result);
				GameData.monsterList.Add(result);
			}
		}
		return result;
	}

	/// <summary>
	/// Empty body, called after each spawn, so logic placed here affects every spawn path that
	/// calls it.
	/// </summary>
	protected static void ActiveSkillCheck(Monster monster)
	{
	}

	/// <summary>
	/// Rebuilds the monster from its map entry, by id, as an elite at a random level. Leveling runs
	/// last, so giveExp ends at the level value.
	/// </summary>
	public static void CommonActorTransform(ref Monster monster)
	{
		MonsterAttrClone monsterAttrClone = GameData.mapMonsters[monster.id].DeepClone<MonsterAttrClone>();
		MonsterFactory.SetEliteMonsterAttribute(ref monsterAttrClone);
		MonsterFactory.SetCommonMonsterLevelAttribute(ref monsterAttrClone);
		monsterAttrClone.SetToMonster(monster);
	}

	/// <summary>
	/// Rebuilds the monster from its map entry at a new random level, with no elite changes.
	/// </summary>
	public static void EliteActorTransform(ref Monster monster)
	{
		MonsterAttrClone monsterAttrClone = GameData.mapMonsters[monster.id].DeepClone<MonsterAttrClone>();
		MonsterFactory.SetCommonMonsterLevelAttribute(ref monsterAttrClone);
		monsterAttrClone.SetToMonster(monster);
	}

	/// <summary>
	/// Turns the monster into a random melee type from the current pool and drops it from the
	/// ranged registry. Returns false and leaves it unchanged when the pool is empty.
	/// </summary>
	public static bool CommonMonsterTransform(ref Monster monster)
	{
		if (MonsterFactory.commonMonsterList.Count > 0)
		{
			int index = UnityEngine.Random.Range(0, MonsterFactory.commonMonsterList.Count);
			MonsterAttrClone monsterAttrClone = MonsterFactory.commonMonsterList[index].DeepClone<MonsterAttrClone>();
			MonsterFactory.SetCommonMonsterLevelAttribute(ref monsterAttrClone);
			monsterAttrClone.SetToMonster(monster);
			GameData.remoteMonsterList.Remove(monster);
			return true;
		}
		return false;
	}

	/// <summary>
	/// The reverse of CommonMonsterTransform. It adds the monster to the ranged registry without
	/// checking whether it is already there.
	/// </summary>
	public static bool RemoteMonsterTransform(ref Monster monster)
	{
		if (MonsterFactory.remoteMonsterList.Count > 0)
		{
			int index = UnityEngine.Random.Range(0, MonsterFactory.remoteMonsterList.Count);
			MonsterAttrClone monsterAttrClone = MonsterFactory.remoteMonsterList[index].DeepClone<MonsterAttrClone>();
			MonsterFactory.SetCommonMonsterLevelAttribute(ref monsterAttrClone);
			monsterAttrClone.SetToMonster(monster);
			GameData.remoteMonsterList.Add(monster);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Passing true leaves the draw counts and caps unchanged. The single monster is placed hidden
	/// and bound to its mask grid.
	/// </summary>
	public static bool TransformNewCommonMonster()
	{
		MonsterAttrClone monsterAttrClone = MonsterFactory.GetRandomMonsterFromCommonMonsterList(true);
		if (monsterAttrClone != null)
		{
			ArrayList arrayList = new ArrayList();
			arrayList.Add(monsterAttrClone);
			MonsterFactory.GalGeneralMapMonsters(arrayList, true);
			return true;
		}
		return false;
	}
}
