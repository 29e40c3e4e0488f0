/*
 * Decides which NPCs appear on the current floor and places them on free grid cells. PreGenerate
 * walks the floor's NPC distribution in order and stops once maxNpcs have been placed. Each NPC
 * type's last floor of appearance is stored in preAppearMap, and that value gates both its minimum
 * interval and a chance that rises with the floors waited. The Generate methods instantiate the
 * prefab, bind the mask grid to an NPC and bump generatedNpcs, while generatedShopList records the
 * trade NPCs placed this floor. ForceGenerateTradeNpc bypasses all of this and places a random
 * shop on a randomly chosen cell.
 */
using UnityEngine;
using System.Collections.Generic;

internal class NpcManager {
    /// <summary>
    /// Cleared at the start of each PreGenerate; only GenerateTradeNpc adds to it, and only when
    /// the instance carries a ShopGrid.
    /// </summary>
    public static List<ShopType> generatedShopList = new List<ShopType>();

    // 预生成地图
    protected static Dictionary<NpcType, int> preAppearMap = null;

    /// <summary>
    /// Cap on NPCs per floor, checked only at the top of each PreGenerate iteration, so a forced
    /// NPC still cannot exceed it.
    /// </summary>
    protected static int maxNpcs = 2;
    /// <summary>
    /// Counts only successful placements; a Generate call that finds no free cell or gets no
    /// instance leaves it unchanged.
    /// </summary>
    protected static int generatedNpcs = 0;

    /// <summary>
    /// Creates the map once with keys for NpcType values 0 to 7, all at 0 (never appeared); later
    /// calls keep the existing entries.
    /// </summary>
    public static void InitPreMap()
    {
        if (preAppearMap == null)
        {
            preAppearMap = new Dictionary<NpcType, int>();
            for (int i = 0; i < 8; i++)
            {
                preAppearMap.Add((NpcType)i, 0);
            }
        }
    }

    /// <summary>
    /// Zeroes every entry instead of discarding the map, so a following InitPreMap keeps the same
    /// dictionary.
    /// </summary>
    public static void UninitPreMap()
    {
        if (preAppearMap != null)
        {
            for (int i = 0; i < 8; i++)
            {
                preAppearMap[(NpcType)i] = 0;
            }
        }
    }

    /// <summary>
    /// True if the type has never appeared (0) or the current floor is at least last appearance
    /// plus intervalMin; for example, last seen on floor 3 with intervalMin 2, it may appear again
    /// from floor 5. Requires InitPreMap to have run and attr.type to be one of the eight keys.
    /// </summary>
    protected static bool IsCanAppear(NpcAttribute attr)
    {
        if (attr == null) return false;

        if (preAppearMap[attr.type] == 0 || 
            (GameData.GetCurrentTask() - (preAppearMap[attr.type] + attr.intervalMin) >= 0)){
            return true;
        }
        return false;
    }

    /// <summary>
    /// Raises the chance by 0.4 for each floor beyond the minimum interval: base 0.2, last seen on
    /// floor 3, intervalMin 2, current floor 7 gives offset 2 and rate 1.0. A type that has never
    /// appeared uses 0 as its last floor, so on floor 10 with intervalMin 2 its offset is 8.
    /// </summary>
    protected static bool CheckRate(float rate, NpcAttribute attr)
    {
        int offset = GameData.GetCurrentTask() - (preAppearMap[attr.type] + attr.intervalMin);
        if (offset > 0)
        {
            rate += (0.4f * offset);
        }

        return CommonUtils.IsHit(rate);
    }

    /// <summary>
    /// Resets the per-floor counters before rolling, so list order in the distribution gives
    /// earlier NPC types priority for the limited slots.
    /// </summary>
    public static void PreGenerate() {
        InitPreMap();

        generatedNpcs = 0;
        generatedShopList.Clear();
        NpcDistributionAttribute distribution = NpcDistributionAttribute.GetByFloor(GameData.GetCurrentTask());
        foreach (NpcAttribute attr in distribution.npcList) {
            if(generatedNpcs >= maxNpcs) {
                break;
            }

            bool forceAppear = false;
            // The god's tattoo flag is consumed here, so it forces the tattooist on one floor
            // only.
            if (attr.type == NpcType.eTattooistNpc)
            {
                if (GodAttribute.curGod != null && GodAttribute.curGod.isTattooAppearNextFloor)
                {
                    GodAttribute.curGod.isTattooAppearNextFloor = false;
                    preAppearMap[attr.type] = GameData.GetCurrentTask();
                    forceAppear = true;
                }
            }

            if (attr.appearRate >= 1f) {
                forceAppear = true;
            }

            // CheckRate rolls before IsCanAppear is checked, and forced NPCs skip both the roll
            // and the interval test.
            if (forceAppear || (CheckRate(attr.appearRate, attr) && IsCanAppear(attr)))
            {
                // The floor is recorded before placement, so a placement that fails for lack of
                // free cells still restarts this type's interval.
                preAppearMap[attr.type] = GameData.GetCurrentTask();
                switch (attr.type){
                    case NpcType.eEquipTradeNpc:
                        GenerateTradeNpc(ShopType.eEquipShop);
                        break;
                    case NpcType.ePropTradeNpc:
                        GenerateTradeNpc(ShopType.ePropShop);
                        break;
                    case NpcType.eRuneFurnceNpc:
                        GenerateTradeNpc(ShopType.eRuneStoneFurnace);
                        break;
                    case NpcType.eEquipFurnaceNpc:
                        GenerateTradeNpc(ShopType.eEquipFurnace);
                        break;
                    case NpcType.eTattooistNpc:
                        GenerateTattoo();
                        break;
                    case NpcType.eCleanerNpc:
                        GenerateCleaner();
                        break;
                    case NpcType.eSkillTradeNpc:
                        GenerateTradeNpc(ShopType.eSkillShop);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Returns without counting when no cell of the alone-occupancy kind is available or no
    /// instance is produced.
    /// </summary>
    public static void GenerateTattoo() {
        List<Vector2> aloneGridList = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
        if (!CommonUtils.IsNotEmpty(aloneGridList))
        {
            return;
        }
        ElementInfo info = HelpBehavior.GenerateInstance(aloneGridList, GameData.GetBattlePath("tattooist"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
        if (info == null) return;

        info.maskGrid.bindType = MaskGridBindType.eNpc;

        Tattooist npc = info.objInst.GetComponent<Tattooist>();
        if (npc != null)
        {
            npc.MatrixPos = info.matrixPos;
        }

        if (GodAttribute.curGod != null)
        {
            DMSystem.log += "Tattoo =>" + GodAttribute.curGod.name + "\n";
        }

        generatedNpcs++;
    }

    /// <summary>
    /// shopAppearCounts is incremented before placement is attempted, so it also counts attempts
    /// that find no free cell.
    /// </summary>
    public static void GenerateTradeNpc(ShopType type) {
        DataStatistics.data.shopAppearCounts++;
        List<Vector2> aloneGridList = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
        if (!CommonUtils.IsNotEmpty(aloneGridList))
        {
            return;
        }
        ElementInfo info = HelpBehavior.GenerateInstance(aloneGridList, GameData.GetBattlePath("shop"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
        if (info == null) return;
        info.maskGrid.bindType = MaskGridBindType.eNpc;

        ShopGrid npc = info.objInst.GetComponent<ShopGrid>();
        if (npc) {
            npc.MatrixPos = info.matrixPos;
            npc.type = type;
            DMSystem.log += "Generate Npc: " + type.ToString() + " \n";
            generatedNpcs++;
            generatedShopList.Add(type);
        }
    }

    /// <summary>
    /// Counts the cleaner even when the instance has no CleanerNpc component, unlike
    /// GenerateTradeNpc.
    /// </summary>
    public static void GenerateCleaner() {
        List<Vector2> aloneGridList = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
        if (!CommonUtils.IsNotEmpty(aloneGridList))
        {
            return;
        }
        ElementInfo info = HelpBehavior.GenerateInstance(aloneGridList, GameData.GetBattlePath("cleaner_npc"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
        if (info == null) return;
        info.maskGrid.bindType = MaskGridBindType.eNpc;

        CleanerNpc npc = info.objInst.GetComponent<CleanerNpc>();
        if (npc != null)
        {
            npc.MatrixPos = info.matrixPos;
        }
        DMSystem.log += "Generate Cleaner \n";
        generatedNpcs++;
    }

    /// <summary>
    /// With 75% probability places one of three shop types, each picked with equal chance; it
    /// touches neither generatedNpcs nor generatedShopList.
    /// </summary>
    public static void ForceGenerateTradeNpc() {
        List<ShopType> shopList = new List<ShopType>() { ShopType.eEquipShop, ShopType.ePropShop, ShopType.eSkillShop };
        if (CommonUtils.IsHit(0.75f)) {

            DataStatistics.data.shopAppearCounts++;
            int index = Random.Range(0, shopList.Count);
            ShopType type = shopList[index];
                
            DataStatistics.data.shopAppearCounts++;
            ElementInfo info = ForceGenerateInstance(GameData.GetBattlePath("shop"), "battleLayer2", GridOccupancyType.eOccupancyAlone);

            if (info == null) return;

            ShopGrid npc = info.objInst.GetComponent<ShopGrid>();
            if (npc) {
                npc.MatrixPos = info.matrixPos;
                npc.type = type;
            }
        }
    }

    /// <summary>
    /// Picks a random cell from the list for eOccupancyNone, marks it occupied, then instantiates
    /// the prefab under the named layer. The object name joins x and y directly, so cell (2, 4)
    /// becomes "dms_element_24". The returned info has a null maskGrid, so callers must not set a
    /// bind type on it.
    /// </summary>
    public static ElementInfo ForceGenerateInstance(string prefabName, string parentLayer, GridOccupancyType occupancyType) {
        List<Vector2> allGrids = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyNone);
        int index = Random.Range(0, allGrids.Count);
        Vector2 matrixPos = allGrids[index];

        GridBase.SetOccupancyGrid(matrixPos, occupancyType);
        GameObject prefab = Resources.Load(prefabName, typeof(GameObject)) as GameObject;
        GameObject obj = GameObject.Instantiate(prefab) as GameObject;
        obj.name = "dms_element_" + matrixPos.x.ToString() + matrixPos.y.ToString();
        obj.transform.parent = GameObject.Find(parentLayer).transform;
        obj.transform.localPosition = MaskGrid.MatrixFit((int)matrixPos.x, (int)matrixPos.y, 0);
        obj.transform.localScale = Vector3.one;
        obj.SetActive(true);

        ElementInfo info = new ElementInfo();
        info.maskGrid = null;
        info.matrixPos = matrixPos;
        info.objInst = obj;

        return info;    
    }

};
