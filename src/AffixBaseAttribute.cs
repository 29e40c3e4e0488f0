/*
 * Untagged Clonable copy of the affix fields with the same one-shot language switch;
 * BuffAttribute.CreateFromAffix reads from this type.
 */
using System;
using Random = UnityEngine.Random;

[System.Serializable]
public class AffixBaseAttribute : Clonable
{
    public int id;
    public int level;
    public string affixName;
    public string affixNameEn;
    public string affixDetail;
    public string affixDetailEn;
    public float minVal;
    public float maxVal;
    public float triggerRate;
    public int round;
    public int targetNum;
    public int price;


    public AffixBaseAttribute()
    {
    }


    /// <summary>
    /// Run once only: it nulls the English fields, so later readers such as CreateFromAffix get
    /// null nameEn and detailEn.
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
