/*
 * Decides and builds a floor's traps, terrain and auxiliaries. InitInteractivePool has to run
 * first, since PreGenerate does nothing while curAttr is null. PreGenerate rolls the trap, terrain
 * and auxiliary chances in that order, each only when the earlier ones miss; PickType then chooses
 * the kind, and the Generate methods instantiate the prefab through CreateElement and set type and
 * cell on its component. Traps are listed so that ClearTrap can destroy them; terrain and
 * auxiliaries are not listed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes the interactive elements of a floor (traps, terrain, auxiliaries). The kinds come from
/// the floor's interactive_* templates, the chances from the DMS settings. An element is bound to
/// the mask grid of its cell and shows (and acts) when that grid opens.
/// </summary>
public class InteractivePool
{
    // Altars made in this run; a run gets one at most.
    public static int curAltarCount = 0;

    // The interactive template of the current floor.
    protected static InteractiveAttribute curAttr = null;
    // The traps of the current floor.
    protected static List<GameObject> trapList = new List<GameObject>();

    public static void InitInteractivePool()
    {
        // Reads the current task, so it has to be called once the new floor's task is current.
        curAttr = InteractiveAttribute.GetTypeListByFloor(GameData.GetCurrentTask());
    }

    /// <summary>
    /// Rolls the DMS chances for one free cell: at most one trap, terrain or auxiliary.
    /// </summary>
    public static void PreGenerate(Vector2 matrixPos)
    {
        // Without a template or DMS settings no cell gets an element.
        if (curAttr == null || GameData.dmsAttribute == null)
        {
            return;
        }
        // A cell with no mask grid gets nothing, since the element would have no grid to bind to.
        MaskGrid maskGrid = GridWork.GetMaskGrid(matrixPos);
        if (maskGrid == null)
        {
            return;
        }
        // The rolls are chained, not independent: with trap and terrain chances of a half each,
        // terrain lands on only a quarter of cells.
        if (CommonUtils.IsHit(GameData.dmsAttribute.trapProb))
        {
            TrapType trapType = PickType(curAttr.mainTrapType, curAttr.mainTrapRate, curAttr.subTrapTypeList);
            // A picked eUnknow means no element, and the hit trap roll still stops terrain and
            // auxiliaries from being tried.
            if (trapType != TrapType.eUnknow)
            {
                HelpBehavior.InitGridBind(maskGrid, MaskGridBindType.eTrap, GenerateTrap(matrixPos, trapType, false));
            }
        }
        else if (CommonUtils.IsHit(GameData.dmsAttribute.terrainProb))
        {
            TerrainType terrainType = PickType(curAttr.mainTerrainType, curAttr.mainTerrainRate, curAttr.subTerrainTypeList);
            if (terrainType != TerrainType.eUnknow)
            {
                HelpBehavior.InitGridBind(maskGrid, MaskGridBindType.eTerrain, GenerateTerrain(matrixPos, terrainType, false));
            }
        }
        else if (CommonUtils.IsHit(GameData.dmsAttribute.auxiliaryProb))
        {
            AuxiliaryType auxType = PickType(curAttr.mainAuxiliaryType, curAttr.mainAuxiliaryRate, curAttr.subAuxiliaryTypeList);
            // A second altar leaves the cell empty instead of rerolling another kind.
            if (auxType == AuxiliaryType.eAltar && curAltarCount > 0)
            {
                return;
            }
            if (auxType != AuxiliaryType.eUnknow)
            {
                HelpBehavior.InitGridBind(maskGrid, MaskGridBindType.eAuxiliary, GenerateAuxiliary(matrixPos, auxType, false));
            }
        }
    }

    /// <summary>
    /// The main type at its rate, else one of the sub pool.
    /// </summary>
    protected static T PickType<T>(T mainType, float mainRate, List<T> subList)
    {
        // The sub pool is used only when the main roll misses and the list has entries; a null or
        // empty list falls back to the main type.
        if (CommonUtils.IsHit(mainRate) || subList == null || subList.Count == 0)
        {
            return mainType;
        }
        // Each entry is equally likely, so a type listed twice is picked twice as often: a list of
        // 3 gives index 0, 1 or 2.
        return subList[Random.Range(0, subList.Count)];
    }

    public static GameObject GenerateTrap(Vector2 matrixPos, TrapType type, bool isOpen)
    {
        // The object is named from the cell coordinates, truncated to ints.
        GameObject obj = CreateElement("trap", TrapBase.GetTrapObjName((int)matrixPos.x, (int)matrixPos.y), matrixPos, isOpen);
        TrapBase trap = null;
        switch (type)
        {
            case TrapType.eSpikeTrap:
                trap = obj.GetComponent<SpikeTrap>();
                break;
            case TrapType.eAcidTrap:
                trap = obj.GetComponent<AcidTrap>();
                break;
            case TrapType.eGhostTrap:
                trap = obj.GetComponent<SoulTrap>();
                break;
            case TrapType.eVenomTrap:
                trap = obj.GetComponent<VenomTrap>();
                break;
            case TrapType.eBombTrap:
                trap = obj.GetComponent<BombTrap>();
                break;
        }
        // A type with no case leaves the component unset, yet the object is still listed and
        // returned.
        if (trap != null)
        {
            trap.type = type;
            trap.MatrixPos = matrixPos;
        }
        // Every trap object is listed, including those from the no-case path, so ClearTrap can
        // destroy them.
        trapList.Add(obj);
        return obj;
    }

    public static GameObject GenerateTerrain(Vector2 matrixPos, TerrainType type, bool isOpen)
    {
        GameObject obj = CreateElement("terrain", TerrainItem.GetTerrainObjName((int)matrixPos.x, (int)matrixPos.y), matrixPos, isOpen);
        // Needs a TerrainItem on the terrain prefab, as there is no null check before its fields
        // are set.
        TerrainItem terrain = obj.GetComponent<TerrainItem>();
        terrain.type = type;
        terrain.MatrixPos = matrixPos;
        return obj;
    }

    public static GameObject GenerateAuxiliary(Vector2 matrixPos, AuxiliaryType type, bool isOpen)
    {
        GameObject obj = CreateElement("auxiliary", AuxiliaryBase.GetAuxiliaryObjName((int)matrixPos.x, (int)matrixPos.y), matrixPos, isOpen);
        AuxiliaryBase aux = null;
        switch (type)
        {
            case AuxiliaryType.eEtchCleaner:
                aux = obj.GetComponent<EtchCleaner>();
                break;
            case AuxiliaryType.eArmorCleaner:
                aux = obj.GetComponent<ArmorCleaner>();
                break;
            case AuxiliaryType.eArmorMender:
                aux = obj.GetComponent<ArmorMender>();
                break;
            case AuxiliaryType.eTent:
                aux = obj.GetComponent<TentAuxiliary>();
                break;
            case AuxiliaryType.eCurseCleaner:
                aux = obj.GetComponent<CurseCleaner>();
                break;
            case AuxiliaryType.eAtkRobot:
                aux = obj.GetComponent<AtkRobot>();
                break;
            case AuxiliaryType.eMonsterCleaner:
                aux = obj.GetComponent<MonsterCleaner>();
                break;
            case AuxiliaryType.eTombstone:
                aux = obj.GetComponent<TombstoneAuxiliary>();
                break;
            case AuxiliaryType.eBallista:
                aux = obj.GetComponent<BallistaAuxiliary>();
                break;
            case AuxiliaryType.eAltar:
                aux = obj.GetComponent<AltarAuxiliary>();
                // The count rises when the altar is built, and PreGenerate checks it; a direct
                // call to this method is not limited by it.
                curAltarCount++;
                break;
            case AuxiliaryType.eLifeTemple:
                aux = obj.GetComponent<LifeTempleAuxiliary>();
                break;
            case AuxiliaryType.eManaTemple:
                aux = obj.GetComponent<ManaTempleAuxiliary>();
                break;
            case AuxiliaryType.eLukyTemple:
                aux = obj.GetComponent<LuckyTempleAuxiliary>();
                break;
            case AuxiliaryType.eWealthTemple:
                aux = obj.GetComponent<WealthTempleAuxiliary>();
                break;
            case AuxiliaryType.eResistTemple:
                aux = obj.GetComponent<ResistTempleAuxiliary>();
                break;
        }
        // Types with no case get no type or cell set, but the object is still returned.
        if (aux != null)
        {
            aux.type = type;
            aux.MatrixPos = matrixPos;
        }
        return obj;
    }

    /// <summary>
    /// The prefab of the kind on the cell, hidden until its grid opens unless isOpen.
    /// </summary>
    protected static GameObject CreateElement(string prefabName, string objName, Vector2 matrixPos, bool isOpen)
    {
        // The prefab is loaded on each call, by kind name under the battle path.
        GameObject prefab = Resources.Load(GameData.GetBattlePath(prefabName), typeof(GameObject)) as GameObject;
        GameObject obj = Object.Instantiate(prefab) as GameObject;
        // PreGenerate always passes false, so its elements start hidden.
        obj.SetActive(isOpen);
        obj.name = objName;
        obj.transform.parent = GameData.GetSceneElement("battleLayer1").transform;
        // Placed by local position under battleLayer1, the cell's grid coordinates mapped through
        // GridBase.MatrixFit at depth 0.
        obj.transform.localPosition = GridBase.MatrixFit((int)matrixPos.x, (int)matrixPos.y, 0f);
        obj.transform.localScale = Vector3.one;
        return obj;
    }

    /// <summary>
    /// Clears the traps of the floor that is left.
    /// </summary>
    public static void ClearTrap()
    {
        for (int i = 0; i < trapList.Count; i++)
        {
            // Skips entries already destroyed, since Unity's overloaded == treats a destroyed
            // object as null.
            if (trapList[i] != null)
            {
                Object.Destroy(trapList[i]);
            }
        }
        // Emptied after the loop, so the next floor starts with no traps listed.
        trapList.Clear();
    }
}
