/*
 * Core numeric stats combined in place with another stat block by add, subtract or multiply, each
 * step cascading into the nested BaseExtAttribute; GenerateFinal applies the percentage rates.
 * Only hp, strength, magic, dex, stamina and intelligence are clamped to 0..9999; attack and
 * defence bounds and price are left unclamped.
 */
using UnityEngine;

[System.Serializable]
public class BaseAttribute : Clonable
{

    public int price;
    public int hp;
    public int dex;
    public int intelligence;
    public int strength;
    public int magic;
    public int stamina;
    public int minATK;
    public int maxATK;
    public int minDEF;
    public int maxDEF;
    /// <summary>
    /// Created with the object, so AddVal, SubVal, MultiplyVal and GenerateFinal read it without a
    /// null check.
    /// </summary>
    public BaseExtAttribute extAttr = new BaseExtAttribute();

    public BaseAttribute()
    {
    }
    /// <summary>
    /// A null attr changes nothing, and price is never part of the sum.
    /// </summary>
    public virtual void AddVal(BaseAttribute attr, bool isCheck = true)
    {
        if (attr == null)
        {
            return;
        }
        this.hp += attr.hp;
        this.strength += attr.strength;
        this.magic += attr.magic;
        this.dex += attr.dex;
        this.stamina += attr.stamina;
        this.intelligence += attr.intelligence;
        this.minATK += attr.minATK;
        this.maxATK += attr.maxATK;
        this.minDEF += attr.minDEF;
        this.maxDEF += attr.maxDEF;

        if (isCheck)
        {
            CheckMin();
            CheckMax();
        }
        this.extAttr.AddVal(attr.extAttr, isCheck);
    }

    public virtual void SubVal(BaseAttribute attr, bool isCheck = true)
    {
        if (attr == null)
        {
            return;
        }
        this.hp -= attr.hp;
        this.strength -= attr.strength;
        this.magic -= attr.magic;
        this.dex -= attr.dex;
        this.stamina -= attr.stamina;
        this.intelligence -= attr.intelligence;
        this.minATK -= attr.minATK;
        this.maxATK -= attr.maxATK;
        this.minDEF -= attr.minDEF;
        this.maxDEF -= attr.maxDEF;

        // Clamping runs before extAttr is updated and drops the excess: hp 5 minus 8 becomes 0, so
        // adding 8 back gives 8, not 5; with isCheck false the raw -3 waits for a later check.
        if (isCheck)
        {
            CheckMin();
            CheckMax();
        }
        this.extAttr.SubVal(attr.extAttr, isCheck);
    }
    public virtual void MultiplyVal(BaseAttribute attr, bool isCheck = true)
    {
        if (attr == null)
        {
            return;
        }
        // Fieldwise product, so any zero in attr zeroes the matching stat: multiplying by a fresh
        // BaseAttribute clears all ten of these.
        this.hp *= attr.hp;
        this.strength *= attr.strength;
        this.magic *= attr.magic;
        this.dex *= attr.dex;
        this.stamina *= attr.stamina;
        this.intelligence *= attr.intelligence;
        this.minATK *= attr.minATK;
        this.maxATK *= attr.maxATK;
        this.minDEF *= attr.minDEF;
        this.maxDEF *= attr.maxDEF;

        if (isCheck)
        {
            CheckMin();
            CheckMax();
        }
        this.extAttr.MultiplyVal(attr.extAttr, isCheck);
    }

    /// <summary>
    /// Works in place and returns this, so a second call applies the rates again: strength 40 with
    /// strengthRate 0.5 becomes 60, then 90.
    /// </summary>
    public virtual BaseAttribute GenerateFinal()
    {
        hp = Mathf.CeilToInt(hp * (1 + extAttr.hpRate));
        strength = Mathf.CeilToInt(strength * (1 + extAttr.strengthRate));
        magic = Mathf.CeilToInt(magic * (1 + extAttr.mpRate));
        dex = Mathf.CeilToInt(dex * (1 + extAttr.dexRate));
        stamina = Mathf.CeilToInt(stamina * (1 + extAttr.staminaRate));
        intelligence = Mathf.CeilToInt(intelligence * (1 + extAttr.intelligenceRate));

        CheckMin();
        CheckMax();
        return this;
    }

    protected void CheckMin()
    {
        CommonUtils.ClampMin(ref hp, 0);
        CommonUtils.ClampMin(ref strength, 0);
        CommonUtils.ClampMin(ref magic, 0);
        CommonUtils.ClampMin(ref dex, 0);
        CommonUtils.ClampMin(ref stamina, 0);
        CommonUtils.ClampMin(ref intelligence, 0);
    }

    protected void CheckMax()
    {
		CommonUtils.ClampMax(ref hp, 9999);
		CommonUtils.ClampMax(ref strength, 9999);
		CommonUtils.ClampMax(ref magic, 9999);
		CommonUtils.ClampMax(ref dex, 9999);
		CommonUtils.ClampMax(ref stamina, 9999);
		CommonUtils.ClampMax(ref intelligence, 9999);
    }
}
