/*
 * Secondary stats: three int amounts (armor, mf, dmgExtra) and float rates, combined in place with
 * another block by AddVal, SubVal or MultiplyVal; BaseAttribute calls these after updating its own
 * stats and passes its isCheck flag through. Rates are fractions, since GenerateFinal multiplies
 * by 1 + rate. Clamping keeps armor and mf within 0..9999 and caps mgRate and resistRate at 1; the
 * other rates have no bounds.
 */
using UnityEngine;

[System.Serializable]
public class BaseExtAttribute : Clonable
{
    public int armor;
    public int mf;

    /// <summary>
    /// Summed like the others but never clamped.
    /// </summary>
    public int dmgExtra;

    /// <summary>
    /// hpRate, strengthRate, mpRate, dexRate, staminaRate and intelligenceRate are the ones read by
    /// BaseAttribute.GenerateFinal and ActorAttribute's full HP and MP; e.g. hpRate 0.5 raises hp
    /// 50 to 75.
    /// </summary>
    public float hpRate;
    public float dexRate;
    public float intelligenceRate;
    public float strengthRate;
    public float mpRate;
    public float staminaRate;
    public float hitRate;
    public float dodgeRate;
    public float blkRate;
    public float criticalAtkRate;
    public float armorRate;
    public float atkRate;
    public float mfRate;
    public float mgRate;
    public float stunRate;
    public float resistRate;
    public float expRate;
    public float coinRate;

    public float helpHandHitRate;


    public BaseExtAttribute()
    {
    }

    /// <summary>
    /// A null attr changes nothing; with isCheck false the sums stay unclamped until a later check.
    /// </summary>
    public virtual void AddVal(BaseExtAttribute attr, bool isCheck = true)
    {

        if (attr == null)
        {
            return;
        }
        this.armor += attr.armor;
        this.mf += attr.mf;
        this.dmgExtra += attr.dmgExtra;
        this.hpRate += attr.hpRate;
        this.strengthRate += attr.strengthRate;
        this.mpRate += attr.mpRate;
        this.dexRate += attr.dexRate;
        this.staminaRate += attr.staminaRate;
        this.intelligenceRate += attr.intelligenceRate;
        this.hitRate += attr.hitRate;
        this.dodgeRate += attr.dodgeRate;
        this.blkRate += attr.blkRate;
        this.criticalAtkRate += attr.criticalAtkRate;
        this.atkRate += attr.atkRate;
        this.armorRate += attr.armorRate;
        this.mfRate += attr.mfRate;
        this.mgRate += attr.mgRate;
        this.resistRate += attr.resistRate;
        this.stunRate += attr.stunRate;
        this.expRate += attr.expRate;
        this.coinRate += attr.coinRate;
        this.helpHandHitRate += attr.helpHandHitRate;

        // Clamping drops the excess, so a later SubVal does not undo it: mgRate 0.7 plus 0.5 caps
        // at 1, and subtracting 0.5 then leaves 0.5.
        if (isCheck)
        {
            CheckMin();
            CheckMax();
        }
    }

    public virtual void SubVal(BaseExtAttribute attr, bool isCheck = true)
    {
        if (attr == null)
        {
            return;
        }
        this.armor -= attr.armor;
        this.mf -= attr.mf;
        this.dmgExtra -= attr.dmgExtra;
        this.hpRate -= attr.hpRate;
        this.strengthRate -= attr.strengthRate;
        this.mpRate -= attr.mpRate;
        this.dexRate -= attr.dexRate;
        this.staminaRate -= attr.staminaRate;
        this.intelligenceRate -= attr.intelligenceRate;
        this.hitRate -= attr.hitRate;
        this.dodgeRate -= attr.dodgeRate;
        this.blkRate -= attr.blkRate;
        this.criticalAtkRate -= attr.criticalAtkRate;
        this.atkRate -= attr.atkRate;
        this.armorRate -= attr.armorRate;
        this.mfRate -= attr.mfRate;
        this.mgRate -= attr.mgRate;
        this.resistRate -= attr.resistRate;
        this.stunRate -= attr.stunRate;
        this.expRate -= attr.expRate;
        this.coinRate -= attr.coinRate;
        this.helpHandHitRate -= attr.helpHandHitRate;

        if (isCheck)
        {
            CheckMin();
            CheckMax();
        }
    }

    public virtual void MultiplyVal(BaseExtAttribute attr, bool isCheck = true)
    {
        if (attr == null)
        {
            return;
        }
        // Fieldwise product: a zero in attr zeroes the matching value here, so a multiplier block
        // needs 1 in each value it multiplies that should stay unchanged.
        this.armor *= attr.armor;
        this.mf *= attr.mf;
        this.dmgExtra *= attr.dmgExtra;
        this.hpRate *= attr.hpRate;
        this.strengthRate *= attr.strengthRate;
        this.mpRate *= attr.mpRate;
        this.dexRate *= attr.dexRate;
        this.staminaRate *= attr.staminaRate;
        this.intelligenceRate *= attr.intelligenceRate;
        this.hitRate *= attr.hitRate;
        this.dodgeRate *= attr.dodgeRate;
        this.blkRate *= attr.blkRate;
        this.criticalAtkRate *= attr.criticalAtkRate;
        this.atkRate *= attr.atkRate;
        this.armorRate *= attr.armorRate;
        this.mgRate *= attr.mgRate;
        this.resistRate *= attr.resistRate;
        this.stunRate *= attr.stunRate;
        this.expRate *= attr.expRate;
        this.coinRate *= attr.coinRate;
        this.helpHandHitRate *= attr.helpHandHitRate;

        if (isCheck)
        {
            CheckMin();
            CheckMax();
        }
    }

    /// <summary>
    /// Only armor and mf have a floor; a negative rate such as hpRate -0.5 passes through and
    /// halves hp 50 to 25 in GenerateFinal.
    /// </summary>
    protected void CheckMin()
    {
        CommonUtils.ClampMin(ref armor, 0);
        CommonUtils.ClampMin(ref mf, 0);
    }

    protected void CheckMax()
    {
		CommonUtils.ClampMax(ref armor, 9999);
		CommonUtils.ClampMax(ref mf, 9999);
		CommonUtils.ClampMax(ref mgRate, 1f);
		CommonUtils.ClampMax(ref resistRate, 1f);
    }
}
