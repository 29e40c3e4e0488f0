/*
 * Loads treasure-class templates and their entries from the tc_templete and tc_items tables.
 * GetTcById reads one template row by id, attaches its entries through TCItem.GetItemListByTcId
 * and, unless GameData.forceChinese is set, replaces the name and detail with their English
 * columns. Each entry row has separate equipment, sub-class and gold id columns, and the entry
 * type decides which one is copied into itemId.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
[DBTableAttr("tc_items")]
public class TCItem : DbObjectBase<TCItem>
{
    [DBFieldAttr("id")] public int id;
    [DBFieldAttr("type")] public TcItemType itemType;
    [DBFieldAttr("item_prob")] public int itemProb;
    [DBFieldAttr("tc_id")] public int tcId;
    [DBFieldAttr("sub_tc_id")] public int subTcId;
    [DBFieldAttr("equip_id")] public int equipId;
    [DBFieldAttr("gold_id")] public int goldId;

    /// <summary>
    /// itemId has no column attribute. GetItemListByTcId fills it from whichever id column the
    /// entry type selects.
    /// </summary>
    public int itemId;

    public static List<TCItem> GetItemListByTcId(int tcId)
    {
        List<TripleItem> where = new List<TripleItem>();
        where.Add(new TripleItem("tc_id", "=", tcId.ToString()));
        // Every row whose tc_id equals the argument is fetched, and the type decides the item id
        // below.
        List<TCItem> result = get_ClassWithSelectCondition(where);

        List<TCItem> newResult = new List<TCItem>();
        if (result != null)
        {
            foreach(var item in result)
            {
                // For example, an eGold row with goldId 7 gets itemId 7. A type outside these
                // three cases leaves itemId at 0.
                switch(item.itemType)
                {
                    case TcItemType.eEquip:
                        item.itemId = item.equipId;
                        break;
                    case TcItemType.eSubTc:
                        item.itemId = item.subTcId;
                        break;
                    case TcItemType.eGold:
                        item.itemId = item.goldId;
                        break;
                }

                // Entries whose chosen id is 0 are dropped, so the returned list holds only
                // entries with an id. It is empty, not null, when nothing matches.
                if(item.itemId != 0)
                {
                    newResult.Add(item);
                }
            }
        }

        return newResult;
    }
}

[Serializable]
[DBTableAttr("tc_templete")]
public class TreasureClassAttribute : DbObjectBase<TreasureClassAttribute>
{
	[DBFieldAttr("id")] public int id;
	[DBFieldAttr("type")] public TreasureClassType type;
	[DBFieldAttr("picks")] public int picks;
    [DBFieldAttr("unique_base")] public int uniqueBase;
    [DBFieldAttr("rare_base")] public int rareBase;
    [DBFieldAttr("magic_base")] public int magicBase;
    [DBFieldAttr("nodrop_base")] public int nodropBase;

    [DBFieldAttr("name")] public string tcName = "tc";
    [DBFieldAttr("name_en")] public string tcNameEn = "tc";
    [DBFieldAttr("detail")] public string tcDetail = "tc";
    [DBFieldAttr("detail_en")] public string tcDetailEn = "tc";

    public List<TCItem> itemList = new List<TCItem>();

    public static TreasureClassAttribute GetTcById(int id)
    {
        // This returns null straight away when no template has this id, and no entries are loaded
        // in that case.
        TreasureClassAttribute attr = getClassWithId(id);
        if (attr != null)
        {
            attr.itemList = TCItem.GetItemListByTcId(attr.id);

            // The swap overwrites the Chinese text on this object, so the returned template
            // carries one language only.
            if (!GameData.forceChinese)
            {
                attr.tcName = attr.tcNameEn;
                attr.tcDetail = attr.tcDetailEn;
            }

            return attr;
        }

        return null;
    }
}
