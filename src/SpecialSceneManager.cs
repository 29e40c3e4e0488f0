/*
 * Rolls, per floor, whether a special scene appears and builds its contents on the grid.
 * PreGenerate rolls the current floor's appearance rate, picks one scene at random and hands it to
 * GenerateWork. GenerateWork dispatches on the scene type to place traps, auxiliaries, a monster
 * table or a lasting hero effect. preAppearMap records which distributions have already produced a
 * main scene, so each appears at most once until UninitPreMap resets the flags.
 */
using UnityEngine;
using System.Collections.Generic;

class SpecialSceneManager {
	/// <summary>
	/// Maps distribution id to whether its scene has appeared; built lazily by InitPreMap and
	/// reset, not cleared, by UninitPreMap.
	/// </summary>
	protected static Dictionary<int, bool> preAppearMap;
	public static void InitPreMap() {
		if(preAppearMap == null) {
			preAppearMap = new Dictionary<int, bool>();
			List<SpecialSceneDistributionAttribute> list = SpecialSceneDistributionAttribute.getClassArray(false);
			if(list != null) {
				foreach(SpecialSceneDistributionAttribute item in list) {
					// Ids must be distinct, since Add throws on a duplicate key.
					preAppearMap.Add(item.id, false);
				}
			}
		}
	}
	public static void UninitPreMap() {
		if(preAppearMap != null) {
			List<int> keys = new List<int>(preAppearMap.Keys);
			foreach(int key in keys) {
				preAppearMap[key] = false;
			}
		}
	}
	/// <summary>
	/// Scene chosen by the last PreGenerate call, null when none was generated; the Generate
	/// helpers read its type and maxNum.
	/// </summary>
	public static SpecialSceneAttribute curSpecialScene = null;
	public static bool PreGenerate(bool isSubScene = false) {
		curSpecialScene = null;
		SpecialSceneManager.InitPreMap();
		SpecialSceneDistributionAttribute distributionAttr = SpecialSceneDistributionAttribute.GetByFloor(GameData.GetCurrentTask());
		if (distributionAttr != null && CommonUtils.IsHit(distributionAttr.appearRate)
		    && distributionAttr.sceneList != null && distributionAttr.sceneList.Count > 0)
		{
			int index = Random.Range(0, distributionAttr.sceneList.Count);
			curSpecialScene = distributionAttr.sceneList[index];
			// The indexer needs the distribution id to be one loaded by InitPreMap. Generation
			// runs only for a distribution that has not appeared yet.
			if(!preAppearMap[distributionAttr.id] && GenerateWork()) {
				if(!isSubScene) {
					preAppearMap[distributionAttr.id] = true;
					DMSystem.log += "Special Scene =>"+curSpecialScene.name+"\n";
					return true;
				} else {
					DMSystem.log += "Special Scene for Sub =>"+curSpecialScene.name+"\n";
				}
			}
			else {
				curSpecialScene = null;
			}
		}
		return false;
	}
	protected static bool GenerateWork() {
		bool flag = true;
		switch (curSpecialScene.type) {
		case SpecialSceneType.eAcid:
			GenerateAcid();
			break;
		case SpecialSceneType.eDisappearing:
			GenerateDisappearing();
			break;
		case SpecialSceneType.eVenom:
			GenerateVenom();
			break;
		case SpecialSceneType.eTomb:
			GenerateTomb();
			break;
		case SpecialSceneType.eBomb:
			GenerateBomb();
			break;
		case SpecialSceneType.eWitch:
			GenerateWitch();
			break;
		// Unknown types report false, which makes PreGenerate discard the scene; the helpers' own
		// results are not used.
		default:
			flag = false;
			break;
		}
		return flag;
	}
	protected static bool GenerateTrapByType(TrapType type) {
		List<Vector2> safeGridsList = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
		if (!CommonUtils.IsNotEmpty(safeGridsList)) {
			// Returns false only when no free grid exists, and true even if fewer than maxNum
			// traps were placed.
			return false;
		}
		int randomIndex = 0;
		Vector2 matrixPos = Vector2.zero;
		MaskGrid maskGrid = null;
		// Places up to maxNum traps on distinct random free grids and stops early when they run
		// out: maxNum 5 with 3 free grids places 3.
		for (int i = 0; i < curSpecialScene.maxNum && safeGridsList.Count > 0; i++) {
			randomIndex = Random.Range(0, safeGridsList.Count);
			matrixPos = safeGridsList[randomIndex];
			maskGrid = GridWork.GetMaskGrid(matrixPos);
			HelpBehavior.InitGridBind(maskGrid, MaskGridBindType.eTrap, InteractivePool.GenerateTrap(matrixPos, type, false));
			safeGridsList.RemoveAt(randomIndex);
		}
		return true;
	}
	protected static bool GenerateAuxiliaryByType(AuxiliaryType type) {
		List<Vector2> safeGridsList = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
		if (!CommonUtils.IsNotEmpty(safeGridsList)) {
			return false;
		}
		int randomIndex = 0;
		Vector2 matrixPos = Vector2.zero;
		MaskGrid maskGrid = null;
		for (int i = 0; i < curSpecialScene.maxNum && safeGridsList.Count > 0; i++) {
			randomIndex = Random.Range(0, safeGridsList.Count);
			matrixPos = safeGridsList[randomIndex];
			maskGrid = GridWork.GetMaskGrid(matrixPos);
			HelpBehavior.InitGridBind(maskGrid, MaskGridBindType.eAuxiliary, InteractivePool.GenerateAuxiliary(matrixPos, type, false));
			safeGridsList.RemoveAt(randomIndex);
		}
		return true;
	}
	/// <summary>
	/// Places exactly one etch-cleaner auxiliary on a random free grid.
	/// </summary>
	protected static void GenerateEtch() {
		List<Vector2> safeGridsList = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
		if (!CommonUtils.IsNotEmpty(safeGridsList)) {
			return;
		}
		int randomIndex = 0;
		Vector2 matrixPos = Vector2.zero;
		MaskGrid maskGrid = null;
		randomIndex = Random.Range(0, safeGridsList.Count);
		matrixPos = safeGridsList[randomIndex];
		maskGrid = GridWork.GetMaskGrid(matrixPos);
		HelpBehavior.InitGridBind(maskGrid, MaskGridBindType.eAuxiliary, InteractivePool.GenerateAuxiliary(matrixPos, AuxiliaryType.eEtchCleaner, false));
		safeGridsList.RemoveAt(randomIndex);
	}
	protected static void GenerateAcid() {
		GenerateTrapByType(TrapType.eAcidTrap);
		GenerateEtch();
	}
	protected static void GenerateVenom() {
		GenerateTrapByType(TrapType.eVenomTrap);
	}
	protected static void GenerateTomb() {
		GenerateAuxiliaryByType(AuxiliaryType.eTombstone);
	}
	protected static void GenerateBomb() {
		GenerateTrapByType(TrapType.eBombTrap);
	}
	protected static void GenerateWitch() {
		GameData.mapMonsters.Clear();
		// Replaces the map's monster table with the single monster fetched by this id; if the
		// lookup returns null, the table stays empty.
		MonsterAttrClone attrClone = MonsterDatabase.GetMonsterById(50, true);
		if(attrClone != null) {
			GameData.mapMonsters.Add(attrClone.id, attrClone);
		}
	}
	protected static void GenerateDisappearing() {
		SkillBaseAttribute attr = new SkillBaseAttribute();
		// Lasts 999 rounds with no mana cost, cast by the hero on the hero.
		attr.round = 999;
		attr.mpCost = 0;
		DisappearingSpecialScene root = new DisappearingSpecialScene();
		root.SetSkillAttr(attr);
		root.SetCoder(Hero.GetInstance());
		root.SetTarget(Hero.GetInstance());
	}
}
