/*
 * Passes the affix value to BloodItem's static rate whenever a target is set, so the value goes
 * through a class-level call rather than to one actor.
 */
using UnityEngine;

//血瓶物品增强
public class HeroBloodEnhanceSkill : AttributeAffixBase
{
    public HeroBloodEnhanceSkill()
	{
	}

    protected override void SetEffect(float val)
    {
        if (this.target != null)
		{
            BloodItem.SetRateVal(val);

            Debug.Log("HeroBloodEnhanceSkill trigger!");
		}
    }
}
