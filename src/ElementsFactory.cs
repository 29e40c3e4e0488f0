/*
 * Places elements on the battle board. Most generators take the free cells from
 * GridBase.DivideScreenWithGrids(eOccupancyAlone) and pass them, with a prefab path, to
 * HelpBehavior.GenerateInstance on layer "battleLayer2". They then tag the returned element's mask
 * grid with a MaskGridBindType and fill its component. Chance-based generators first roll
 * CommonUtils.IsHit(appearPercent) and bump a DataStatistics counter. Placement stops silently
 * when no cell is free or no element comes back. Gates and skulls skip the grid and are
 * instantiated directly with Resources.Load.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ElementsFactory
{
	// generate element
	public static string GetElementName(int getType, int offset)
	{
		// The two numbers are joined with no separator. For example, (1, 23) and (12, 3) both give
		// "dms_element_123".
		string name = "dms_element_" + getType.ToString() + offset.ToString();
		return name;
	}
	
	public static void GenerateFurnace (float appearPercent)
	{
		if (CommonUtils.IsHit(appearPercent)) {
			// The counter counts successful rolls and is bumped before the free-cell check, so it
			// can exceed the number of furnaces actually placed.
			DataStatistics.data.furnaceAppearCounts ++;
			List<Vector2> temp = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
			if (!CommonUtils.IsNotEmpty (temp))
				return;
			
			ElementInfo ele = HelpBehavior.GenerateInstance (temp, GameData.GetBattlePath ("furnace"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
			if (ele != null) {
				ele.maskGrid.bindType = MaskGridBindType.eNpc;
				// Only the most recently spawned furnace's mask grid is kept in
				// DMSystem.furnaceMaskGrid; a second spawn replaces it.
				DMSystem.furnaceMaskGrid = ele.maskGrid;
			}
		}
	}
	
	//自动购物车
	public static void GenerateBusinessman (float appearPercent)
	{
		if (CommonUtils.IsHit(appearPercent)) {
			DataStatistics.data.shopAppearCounts ++;
			List<Vector2> temp = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
			if (!CommonUtils.IsNotEmpty (temp))
				return;
			
			ElementInfo ele = HelpBehavior.GenerateInstance (temp, GameData.GetBattlePath ("businessman"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
			if (ele != null) {
				ele.maskGrid.bindType = MaskGridBindType.eNpc;
				// Same pattern as the furnace: the latest businessman's mask grid replaces any
				// earlier one in DMSystem.businessmanMaskGrid.
				DMSystem.businessmanMaskGrid = ele.maskGrid;
			}
		}
	}
	
	//神殿: a temple of the floor's kind (temp_type; 0 is any kind), placed as the furnace is
	public static void GenerateTemple (float appearPercent)
	{
		if (CommonUtils.IsHit(appearPercent)) {
			DataStatistics.data.templeAppearCounts ++;
			List<Vector2> temp = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
			if (!CommonUtils.IsNotEmpty (temp))
				return;
			
			ElementInfo ele = HelpBehavior.GenerateInstance (temp, GameData.GetBattlePath ("temple"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
			if (ele != null) {
				ele.maskGrid.bindType = MaskGridBindType.eNpc;
				Temple temple = ele.objInst.GetComponent<Temple>();
				// The temple takes its kind from GameData.curScene.templeTypeId, so a scene must
				// be loaded before this runs.
				temple.tempTypeId = GameData.curScene.templeTypeId;
				temple.MatrixPos = ele.matrixPos;
				DMSystem.templeMaskGrid = ele.maskGrid;
			}
		}
	}
	
	//子场景门
	public static void GenerateSubSceneEntry ()
	{
		// No chance roll: a sub-scene entry is always attempted when a cell is free.
		List<Vector2> temp = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
		if (!CommonUtils.IsNotEmpty (temp))
			return;
		
		ElementInfo ele = HelpBehavior.GenerateInstance (temp, GameData.GetRootLocation ("sub_scene"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
		if (ele != null) {
			ele.maskGrid.bindType = MaskGridBindType.eSubSceneCommon;
		}
	}
	
	public static void GenerateCarnivalScene (float appearPercent)
	{
		
		if (CommonUtils.IsHit(appearPercent)) {
			
			// Carnival and turn-over entries share DataStatistics.data.gameAppearCounts.
			DataStatistics.data.gameAppearCounts ++;
			
			List<Vector2> temp = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
			
			if (!CommonUtils.IsNotEmpty (temp))
				return;
			
			// The prefab path comes from GameData.GetRootLocation, not GetBattlePath as for the
			// other entries.
			ElementInfo ele = HelpBehavior.GenerateInstance (temp, GameData.GetRootLocation ("carnival_scene"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
			if (ele != null) {
				ele.maskGrid.bindType = MaskGridBindType.eSubSceneCarnival;
			}
		}
	}
	
	public static void GenerateTurnOverScene (float appearPercent)
	{
		if (CommonUtils.IsHit(appearPercent)) {
			DataStatistics.data.gameAppearCounts ++;
			
			List<Vector2> temp = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
			
			if (!CommonUtils.IsNotEmpty (temp))
				return;
			
			ElementInfo ele = HelpBehavior.GenerateInstance (temp, GameData.GetBattlePath ("turnover_scene_entry"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
			if (ele != null) {
				ele.maskGrid.bindType = MaskGridBindType.eSubSceneTurnOver;
				SubSceneEntry dms_ScrambleScene = ele.maskGrid.bindObject.GetComponent<SubSceneEntry> ();
				// The entry component is reached through maskGrid.bindObject and marked as a
				// turn-over sub-scene.
				dms_ScrambleScene.type = SubSceneType.eTurnOver;
			}
		}
	}
	
	public static void GenerateHint ()
	{
		List<Vector2> temp;
		// When the entry is showing, the hint is forced onto the single position
		// GameData.entryMatrixPos instead of any free cell.
		if (GameData.curHint.isEntryShow) {
			temp = new List<Vector2>();
			temp.Add(GameData.entryMatrixPos);
		} else {
			temp = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
		}
		if (!CommonUtils.IsNotEmpty (temp))
			return;
		
		ElementInfo ele = HelpBehavior.GenerateInstance (temp, GameData.GetBattlePath ("hint"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
		if (ele != null) {
			ele.maskGrid.bindType = MaskGridBindType.eHint;
			Hint hint = ele.objInst.GetComponent<Hint>();
			// The hint component gets the cell it was actually placed on.
			if(hint!=null) hint.MatrixPos = ele.matrixPos;
		}
		
	}
	
	//key
	public static void GenerateKeys ()
	{
		// Holds indices into GameData.monsterList that have not yet received a key, so no monster
		// gets two keys.
		List<int> indexList = new List<int>();
		for (int i = 0; i < GameData.monsterList.Count;i++) {
			indexList.Add(i);
		}
		int count = 0;
		// Each pass draws one index; once indexList is empty (fewer monsters than
		// DMSystem.deRandomKey) no more keys are given.
		for (int i = 0; i < DMSystem.deRandomKey && indexList.Count > 0;i++) {
			int r = UnityEngine.Random.Range(0,indexList.Count);
			MonsterBase mb = (MonsterBase)GameData.monsterList[indexList[r]];
			if(mb!=null){
				mb.isHasKey = true;
				// A null entry is not removed, so it can be drawn again and the loop ends with
				// fewer than deRandomKey keys.
				indexList.RemoveAt(r);
				count++;
			}
		}
		// Appends to the shared DMSystem.log text; count is the number of monsters that received a
		// key.
		DMSystem.log += "Generate " + count.ToString() + " Keys \n";
	}
	
	//神
	public static void GenerateGod (float appearPercent, bool isTest = false)
	{
		if (CommonUtils.IsHit(appearPercent)) {

			// Spawns when no god has appeared yet (lastGodFloor == 0), once at least minGodFloorGap
			// levels have passed since the last one, or in test mode. Example: lastGodFloor 3,
			// minGodFloorGap 2 allows a god from level 5.
			if (DMSystem.lastGodFloor == 0 || DMSystem.lastGodFloor + DMSystem.minGodFloorGap <= GameData.GetCurrentTask() || isTest) {

				// 随机神
				List<GodAttribute> toBeGenerateGods = GodAttribute.GetGodListBySceneLevel(GameData.godMap ,GameData.GetCurrentTask() , isTest);
				// The candidate list comes from GameData.godMap filtered by the current task; an
				// empty list places nothing and leaves lastGodFloor unchanged.
				if(toBeGenerateGods.Count >0){
					int r = UnityEngine.Random.Range(0,toBeGenerateGods.Count);
					GodAttribute ga = toBeGenerateGods[r];
					if(ga != null){
						// The floor is recorded before placement is tried. If no cell is free, the
						// spacing still counts from this floor, but the return leaves this god in
						// godMap.
						DMSystem.lastGodFloor = GameData.GetCurrentTask();
						DMSystem.log += "God =>" + ga.name + "\n";
						
						List<Vector2> temp = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
						
						if (!CommonUtils.IsNotEmpty (temp))
							return;
						
						ElementInfo ele = HelpBehavior.GenerateInstance (temp, GameData.GetBattlePath ("god"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
						if (ele != null) {
							ele.maskGrid.bindType = MaskGridBindType.eGod;
							GodGrid gg = ele.maskGrid.bindObject.GetComponent<GodGrid>();
							if(gg!=null)
							{
								gg.god = ga;
								gg.MatrixPos = ele.matrixPos;
							}
						}
						
						// Removing the god's type from GameData.godMap keeps it from being chosen
						// again. This happens even when GenerateInstance returns null.
						GameData.godMap.Remove(ga.type);
					}
				}
			}
		}
	}
	
	//宝箱: a box on a free cell, filled from the floor's treasure class
	public static void GenerateTreasureBox ()
	{
		List<Vector2> temp = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
		if (!CommonUtils.IsNotEmpty (temp))
			return;
		
		ElementInfo ele = HelpBehavior.GenerateInstance (temp, GameData.GetBattlePath ("treasure_box_in_main_game"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
		if (ele != null) {
			ele.maskGrid.bindType = MaskGridBindType.eAuxiliary;
			TreasureBoxMainGame box = ele.objInst.GetComponent<TreasureBoxMainGame>();
			box.MatrixPos = ele.matrixPos;
			// The box is filled from the current task and the treasure class id of
			// GameData.curSceneMonster, which GetCurLevelDataInfo sets.
			TreasureManager.GenerateTreasure(GameData.GetCurrentTask(), GameData.curSceneMonster.tcId, box.attr);
		}
	}
	
	//NPC - Event
	public static void GenerateEventNpc (bool proven = false)
	{
		// Free cells are checked before an event is drawn, and a null event ends the call before
		// any element is created.
		List<Vector2> temp = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
		if (!CommonUtils.IsNotEmpty (temp))
			return;
		
		EventAttribute ea = EventManager.GetOneRandomEvent(proven);
		if (ea == null)
			return;
		
		ElementInfo ele = HelpBehavior.GenerateInstance (temp, GameData.GetBattlePath ("event_npc"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
		if (ele != null) {
			ele.maskGrid.bindType = MaskGridBindType.eEventNpc;
			EventNpc gg = ele.objInst.GetComponent<EventNpc>();
			if(gg!=null){
				gg.eventAttr = ea;
				gg.MatrixPos = ele.matrixPos;
			}
			// The event's conversationName is appended to DMSystem.log.
			DMSystem.log += "Generate Event: " + ea.conversationName + " \n";
		}
	}
	
	//副本门
	public static void GenerateSubSceneGate (MaskGridBindType gtype, Vector3 gpos, SceneType sceneType)
	{
		// The arena gate prefab is used for eSubArena and the common gate for any other scene
		// type. Both are placed directly, with no grid cell or mask grid.
		GameObject subGide = null;
		if (sceneType == SceneType.eSubArena) {
			subGide = Resources.Load (GameData.GetBattlePath ("arena_scene_gate"), typeof(GameObject)) as GameObject;
		} else {
			subGide = Resources.Load (GameData.GetBattlePath ("sub_scene_gate"), typeof(GameObject)) as GameObject;
		}
		
		GameObject gm = GameObject.Instantiate (subGide) as GameObject;
		
		// The parent is set before localPosition, so gpos is read in battleLayer2's local space.
		gm.transform.parent = GameData.GetSceneElement ("battleLayer2").transform;
		gm.transform.localScale = Vector3.one;
		
		gm.transform.localPosition = gpos;
	}
	
	//头骨
	public static void GenerateSkull (MonsterBase mon)
	{
		// Places a headstone on battleLayer1 at the monster's local position moved 1 along z, at
		// unit scale.
		GameObject gskull = Resources.Load (GameData.GetBattlePath ("headStone")) as GameObject;
		GameObject gm = GameObject.Instantiate (gskull) as GameObject;
		gm.transform.parent = GameData.GetSceneElement ("battleLayer1").transform;
		gm.transform.localPosition = mon.transform.localPosition + new Vector3 (0f, 0f, 1f);
		gm.transform.localScale = Vector3.one;
		// The matrix coordinates are joined with no separator; for example, (2, 3) gives
		// "skull_23".
		gm.name = "skull_" + mon.MatrixPos.x.ToString () + mon.MatrixPos.y;
	}

}
