using UnityEngine;
using System.Collections.Generic;

public class PropPool  {
    public static int propRatioAdd = 0;
    public static int randomRatioAdd = 0;

    public static List<PropAttribute> GetAllCanDropProps()
    {
        List<PropAttribute> retList = new List<PropAttribute>();
        foreach(PropAttribute attr in GameData.propMap.Values)
        {
            if(attr.canDrop && !attr.isInDropPool)
            {
                retList.Add(attr);
            }
        }

        return retList;
    }

    public static PropAttribute GetAllDropPropsByRandom()
    {
        List<PropAttribute> retList = new List<PropAttribute>();
        foreach (PropAttribute attr in GameData.propMap.Values)
        {
            if (attr.canDrop)
            {
                retList.Add(attr);
            }
        }

        if(retList.Count <= 0)
        {
            return null;
        }

        int index = Random.Range(0, retList.Count);
        return retList[index];
    }

    public static PropType GetPropCanDrop(bool unNormal = false) {
        float ranProp = Random.Range(0, 1f);
        if ((GameMacro.PROPS_DROP_RATE != 0f && ranProp >= 0 && ranProp <= GameMacro.PROPS_DROP_RATE) || unNormal)
        {
            if (!unNormal && GameData.curScene.propType != PropType.eUnknow)
            {
                return GameData.curScene.propType;
            }
            int CalcRatio = 0;
            int LowerLmt = 0;

            int number = Random.Range(0, randomRatioAdd + 1);

            foreach (PropAttribute attr in GameData.propMap.Values)
            {
                if (attr.canDrop && attr.isInDropPool)
                {
                    CalcRatio += attr.dropBase;

                    if (number > LowerLmt && number <= (CalcRatio))
                    {
                        return attr.type;
                    }
                    LowerLmt = CalcRatio;
                }
            }
        }

        return PropType.eUnknow;
    }

    public static PropType GetPropNoCurse(float ratio) {
        float ranProp = Random.Range(0, 1f);
        if (ratio <= 0 || ranProp > ratio) {
            DataStatistics.data.mixFailCounts++;
            return PropType.eUnknow;
        }

        DataStatistics.data.mixSucccessCounts++;

        List<PropAttribute> normalList = new List<PropAttribute>();
        foreach (PropAttribute attr in GameData.propMap.Values)
        {
            if (attr.canDrop && attr.isInDropPool)
            {
                normalList.Add(attr);
            }
        }

        int index = Random.Range(0, normalList.Count);

        return normalList[index].type;
    }

    public static bool RandomGenerateProp(MaskGrid grid, bool unNormal = false)
    {
        bool ret = false;

        Hero hero = Hero.GetInstance();

        if (hero == null || GameData.dmsAttribute.propMax <= propRatioAdd)
        {
            return ret;
        }
        
        PropType type = GetPropCanDrop(unNormal);
        switch(type)
        {
            case PropType.eUnknow:
                {
                    DebugInfo.SetLuckyInfo("No prop drop");
                    break;
                }
            default:
                {
                    GenerateSinglePropByType(grid, type, "Prop_" + type.ToString());
                    propRatioAdd++;
                    DebugInfo.SetLuckyInfo("Prop Event: " + type.ToString());
                    ret = true;
                    break;
                }
        }

        return ret;
    }

    protected static void GenerateSinglePropByType(PropType type, string sname = null, bool isUnique = false)
    {
        PropAttribute prop = GameData.propMap[type];
        if(prop == null)
        {
            return;
        }

        DataStatistics.data.propAppearCounts++;

        string propImage = prop.spriteNameShade;
        // 在所有可用的格子里，找出任意一个格子
        List<Vector2> allGrids = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
        int index = Random.Range(0, allGrids.Count);
        Vector2 matrixPos = allGrids[index];

        MaskGrid grid = GridWork.GetMaskGrid(matrixPos);
        if (grid != null)
        {
            GameObject prefab = Resources.Load<GameObject>(GameData.GetBattlePath("prop_item"));
            if (prefab != null)
            {
                prefab.GetComponent<PropItem>().matrixPos = matrixPos;
                GameObject instance = GameObject.Instantiate(prefab) as GameObject;
                if (instance != null)
                {
                    instance.name = sname.ToString() + "_" + matrixPos.x.ToString() + matrixPos.y.ToString();
                    UISprite spriteObj = instance.GetComponent<UISprite>();
                    if (spriteObj != null)
                    {
                        spriteObj.spriteName = propImage;
                    }

                    PropItem item = instance.GetComponent<PropItem>();
                    if (item != null)
                    {
                        item.propType = type;
                    }

                    instance.transform.parent = GameData.GetSceneElement("battleLayer2").transform;
                    instance.transform.localPosition = new Vector3(grid.transform.localPosition.x, grid.transform.localPosition.y, 0);
                    instance.transform.localScale = Vector3.one;
                    instance.SetActive(false);
                    grid.bindObject = instance;

                    GridBase.SetOccupancyGrid(matrixPos, GridOccupancyType.eOccupancyAlone);
                }
            }
        }
    }

    protected static void GenerateSinglePropByType(MaskGrid grid, PropType type, string sname = null, bool isUnique = false)
    {
        PropAttribute prop = GameData.propMap[type];
        if (prop == null)
        {
            return;
        }

        DataStatistics.data.propAppearCounts++;

        string propImage = prop.spriteNameShade;

        GameObject prefab = Resources.Load<GameObject>(GameData.GetBattlePath("prop_item"));
        if (prefab != null)
        {
            prefab.GetComponent<PropItem>().matrixPos = grid.MatrixPos;
            GameObject instance = GameObject.Instantiate(prefab) as GameObject;
            if (instance != null)
            {
                instance.name = sname.ToString() + "_" + grid.MatrixPos.x.ToString() + grid.MatrixPos.y.ToString();
                UISprite spriteObj = instance.GetComponent<UISprite>();
                if (spriteObj != null)
                {
                    spriteObj.spriteName = propImage;
                }

                PropItem item = instance.GetComponent<PropItem>();
                if (item != null)
                {
                    item.propType = type;
                }

                instance.transform.parent = GameData.GetSceneElement("battleLayer2").transform;
                instance.transform.localPosition = grid.transform.localPosition;
                instance.transform.localScale = Vector3.one;

                GridBase.SetOccupancyGrid(grid.MatrixPos, GridOccupancyType.eOccupancyAlone);
            }
        }
    }

    /// <summary>
    /// 指定道具生成
    /// </summary>
    /// <param name="index"></param>
    public static void ForceGenerateProp(int index)
    {
        Hero hero = Hero.GetInstance();

        if (hero == null)
        {
            return;
        }

        if (index >= 29)
        {
#if UNITY_EDITOR
            Debug.LogError("道具ID设置超出范围！");
#endif
        }

        index %= 29;
        if (index < 1)
        {
            index = 1;
        }

        PropType type = (PropType)index;
        switch (type)
        {
            case PropType.eUnknow:
                {
                    DebugInfo.SetLuckyInfo("No prop drop");
                    break;
                }
            default:
                {
                    GenerateSinglePropAtFixedPos(type, "Prop_" + type.ToString());
                    propRatioAdd++;
                    DebugInfo.SetLuckyInfo("Prop Event: " + type.ToString());
                    break;
                }
        }
    }

    protected static void GenerateSinglePropAtFixedPos(PropType type, string sname = null, bool isUnique = false)
    {
        PropAttribute prop = GameData.propMap[type];
        if (prop == null)
        {
            return;
        }

        DataStatistics.data.propAppearCounts++;

        string propImage = prop.spriteNameShade;
        Vector2 matrixPos = new Vector2(2, 4);

        GameObject prefab = Resources.Load<GameObject>(GameData.GetBattlePath("prop_item"));
        if (prefab != null)
        {
            prefab.GetComponent<PropItem>().matrixPos = matrixPos;
            GameObject instance = GameObject.Instantiate(prefab) as GameObject;
            if (instance != null)
            {
                instance.name = sname.ToString() + "_" + matrixPos.x.ToString() + matrixPos.y.ToString();
                UISprite spriteObj = instance.GetComponent<UISprite>();
                if (spriteObj != null)
                {
                    spriteObj.spriteName = propImage;
                }

                PropItem item = instance.GetComponent<PropItem>();
                if (item != null)
                {
                    item.propType = type;
                }

                instance.transform.parent = GameData.GetSceneElement("battleLayer2").transform;
                instance.transform.localScale = Vector3.one;
                item.FitPosition();
            }
        }
    }
}
