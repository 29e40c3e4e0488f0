/*
 * Keeps a fixed-size table of prop boxes indexed by slot, where an active box holds a prop and an
 * inactive one is free. AddPropPanel creates the table on first use, so it must run before any
 * other method, since they all index propPanelList directly. Props go into the first free box and
 * can be read back as comma-joined type and use-count strings. Boxes can be counted, and props are
 * removed by deactivating boxes, either at random or all at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class PropUIManager
{
    public static List<GameObject> propPanelList;

    public static void AddPropPanel(int index, GameObject obj)
    {
        if (propPanelList == null)
        {
            // The table is pre-filled with nulls up to MAX_PROP_BOX so that any slot index can be
            // assigned, in any order.
            propPanelList = new List<GameObject>();
            for (int i = 0; i < GameMacro.MAX_PROP_BOX; i++)
            {
                propPanelList.Add(null);
            }
        }
        propPanelList[index] = obj;
    }

    //指向第一个不为空且未激活的道具框
    public static GameObject GetPropPanel()
    {
        for (int i = 0; i < GameMacro.MAX_PROP_BOX; i++)
        {
            GameObject obj = propPanelList[i];
            if (obj != null && obj.activeSelf == false)
                return obj;
        }
        return null;
    }

    public static GameObject GetPropPanel(int index)
    {
        // An index at or above MAX_PROP_BOX gives null instead of an out-of-range error.
        if (index >= GameMacro.MAX_PROP_BOX)
        {
            return null;
        }
        GameObject obj = propPanelList[index];
        return obj;
    }

    public static string GetNowPropAttrStr()
    {
        string ret = string.Empty;
        for (int i = 0; i < GameMacro.MAX_PROP_BOX; i++)
        {
            GameObject obj = propPanelList[i];
            if (obj != null && obj.activeSelf)
            {
                PropUI propUI = obj.GetComponent<PropUI>();
                if (i > 0)
                    ret += ",";
                ret += propUI.propAttr.type.ToString();
            }

        }
        return ret;
    }

    public static string GetNowPropAttrCountStr()
    {
        string ret = string.Empty;
        for (int i = 0; i < GameMacro.MAX_PROP_BOX; i++)
        {
            GameObject obj = propPanelList[i];
            if (obj != null && obj.activeSelf)
            {
                PropUI propUI = obj.GetComponent<PropUI>();
                if (i > 0)
                    ret += ",";
                // A box whose skill is null still gets its comma but no number, so its entry stays
                // at the same position as in GetNowPropAttrStr.
                PropSkillBase skill = propUI.GetPropSkill();
                if (skill != null)
                {
                    ret += skill.GetLeftUseCount().ToString();
                }
            }

        }
        return ret;
    }

    public static int GetPropPanelCount()
    {
        int count = 0;
        for (int i = 0; i < GameMacro.MAX_PROP_BOX; i++)
        {
            GameObject obj = propPanelList[i];
            if (obj != null && obj.activeSelf)
            {
                count++;
            }

        }
        return count;
    }

    //指向第一个已有值且未激活的prop box
    public static bool SetPropPanel(PropAttribute prop, int useCount = 0)
    {
        GameObject obj = GetPropPanel();
        if (obj == null || prop == null)
        {
            return false;
        }
        PropUI boxPropUI = obj.GetComponent<PropUI>();
        if (boxPropUI != null)
        {
            boxPropUI.propType = prop.type;
            boxPropUI.propAttr = prop;
            Debug.Log("prop =>" + prop.type.ToString());
            boxPropUI.Init();
            // Only a positive useCount overrides the left use count. The default of 0 leaves
            // whatever count the box has after Init.
            if (useCount > 0)
            {
                boxPropUI.GetPropSkill().SetLeftUseCount(useCount);
            }
            boxPropUI.sprite.spriteName = prop.spriteName;
            boxPropUI.CheckSoulEnough();
        }
        //把道具设为可见
        obj.SetActive(true);
        return true;
    }

    //将box设成指定序号的道具box，暂留
    public static bool SetPropPanelByIndex(PropAttribute prop, int index)
    {
        // Unlike SetPropPanel, this fills a named slot even if that slot already holds a prop, and
        // it takes no use count.
        if (index >= propPanelList.Count)
        {
            return false;
        }
        GameObject obj = propPanelList[index];

        if (obj == null || prop == null)
        {
            return false;
        }
        PropUI boxPropUI = obj.GetComponent<PropUI>();
        if (boxPropUI != null)
        {
            boxPropUI.propType = prop.type;
            boxPropUI.propAttr = prop;
            Debug.Log("prop =>" + prop.type.ToString());
            boxPropUI.Init();
            boxPropUI.sprite.spriteName = prop.spriteName;
            boxPropUI.CheckSoulEnough();
        }
        //把道具设为可见
        obj.SetActive(true);
        return true;
    }

    public static void RandSetPropPanel(int count = 1)
    {
        List<PropAttribute> list = new List<PropAttribute>();
        foreach (PropAttribute attr in GameData.propMap.Values)
        {
            if (attr.canDrop)
            {
                list.Add(attr);
            }
        }

        if (list.Count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                // Each pick leaves the pool, so one call never gives the same prop twice, and the
                // loop stops early once the pool is empty. A pick is still used up when no free
                // box is left and SetPropPanel returns false.
                PropAttribute temp = list[UnityEngine.Random.Range(0, list.Count)];
                SetPropPanel(temp);
                list.Remove(temp);
                if (list.Count <= 0)
                    break;
            }
        }

    }

    public static void RandLosePropPanel(int count = 1)
    {
        List<GameObject> list = new List<GameObject>();
        for (int i = 0; i < GameMacro.MAX_PROP_BOX; i++)
        {
            GameObject obj = propPanelList[i];
            if (obj != null && obj.activeSelf)
            {
                list.Add(obj);
            }
        }

        if (list.Count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                // Random.Range with int bounds excludes the upper bound, so the index covers every
                // remaining box. Chosen boxes leave the list, so a count above the number of
                // active boxes just empties them all; for example, count 5 with 2 active boxes
                // stops after 2.
                int index = UnityEngine.Random.Range(0, list.Count);
                GameObject temp = list[index];
                temp.SetActive(false);
                list.Remove(temp);
                if (list.Count <= 0)
                    break;
            }
        }

    }

    //删除全部道具
    public static void ClearAllProp()
    {
        for (int i = 0; i < GameMacro.MAX_PROP_BOX; i++)
        {
            GameObject obj = propPanelList[i];
            // Props are dropped by deactivating their boxes, and the box objects stay in the table
            // for reuse.
            if (obj != null && obj.activeSelf)
                obj.SetActive(false);
        }
    }
}
