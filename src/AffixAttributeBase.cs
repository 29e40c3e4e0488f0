/*
 * Generic affix row read through DbObjectBase<T>, tagged with affix_table and one column key per
 * field; ValidateContent picks the display language once after loading.
 */
using System;
using Random = UnityEngine.Random;


[System.Serializable]
[DBTableAttr("affix_table")]
public class AffixAttributeBase<T> : DbObjectBase<T>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("level")]
    public int level;

    [DBFieldAttr("name")]
    public string affixName;

    [DBFieldAttr("name_en")]
    public string affixNameEn;

    [DBFieldAttr("detail")]
    public string affixDetail;

    [DBFieldAttr("detail_en")]
    public string affixDetailEn;

    [DBFieldAttr("min_val")]
    public float minVal;

    [DBFieldAttr("max_val")]
    public float maxVal;

    [DBFieldAttr("trigger_rate")]
    public float triggerRate;

    [DBFieldAttr("round")]
    public int round;

    [DBFieldAttr("target_num")]
    public int targetNum;

    [DBFieldAttr("price")]
    public int price;

    public AffixAttributeBase()

    {
    }


    /// <summary>
    /// Outside forced Chinese, the English texts replace the display ones, and the English fields
    /// are then nulled in every case, so a second call with forceChinese false would set the names
    /// to null.
    /// </summary>
    public void ValidateContent()
    {
        if (!GameData.forceChinese)
        {
            affixName = affixNameEn;
            affixDetail = affixDetailEn;
        }
        affixDetailEn = null;
        affixNameEn = null;
    }
}
