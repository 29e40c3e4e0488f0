/*
 * Auxiliary option rows keyed by AuxiliaryType, loaded into a map with language-picked text, plus
 * a shown flag that is written back to the table.
 */
using UnityEngine;
using System.Collections.Generic;

[DBTableAttr("auxiliary_templete")]
public class AuxiliaryAttribute : DbObjectBase<AuxiliaryAttribute>
{
    [DBFieldAttr("id")]
    public int id;


    [DBFieldAttr("type")]
    public AuxiliaryType type;


    [DBFieldAttr("name")]
    public string name;


    [DBFieldAttr("name_en")]
    public string nameEn;


    [DBFieldAttr("detail")]
    public string detail;


    [DBFieldAttr("detail_en")]
    public string detailEn;


    [DBFieldAttr("effect_val")]
    public float effectVal;


    [DBFieldAttr("appear_nums")]
    public int appearNums;

    [DBFieldAttr("isShowed")]
    public bool isShowed = false;

    /// <summary>
    /// Sets the flag in memory, then updates only the isShowed column, stored as "1" or "0" via
    /// Convert.ToInt32.
    /// </summary>
    public void Change2Showed(bool state)
    {
        isShowed = state;
        List<CoupleItem> refreshInfo = new List<CoupleItem>();

        refreshInfo.Add(new CoupleItem("isShowed", System.Convert.ToInt32(isShowed).ToString()));
        updateInstanceMy(refreshInfo, null);
    }

    public static Dictionary<AuxiliaryType, AuxiliaryAttribute> GetAuxiliaryMap()
    {
        List<AuxiliaryAttribute> result = getClassArray(false);

        Dictionary<AuxiliaryType, AuxiliaryAttribute> resultMap = new Dictionary<AuxiliaryType, AuxiliaryAttribute>();
        if (result != null)
        {
            foreach (AuxiliaryAttribute attr in result)
            {
                // The English text overwrites name and detail in place, while nameEn and detailEn
                // stay intact.
                if (!GameData.forceChinese)
                {
                    attr.name = attr.nameEn;
                    attr.detail = attr.detailEn;
                }

                // Dictionary.Add throws ArgumentException when two rows share a type, so the table
                // must hold one row per AuxiliaryType.
                resultMap.Add(attr.type, attr);
            }
        }

        return resultMap;
    }
}
