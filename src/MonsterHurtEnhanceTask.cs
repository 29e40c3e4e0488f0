/*
 * A monster skill that creates an MHurtEnhanceSkill. On first use outside highlight, that skill
 * adds the negated attribute value to the human target's magic rate. EndWork adds the value back
 * if the skill was used.
 */
using UnityEngine;

public class MonsterHurtEnhanceSkill : MonsterSkillBySkillBase
{
    public MonsterHurtEnhanceSkill() { }

    public override void GenerateSkill()
    {
        skill = new MHurtEnhanceSkill();
    }
}

public class MHurtEnhanceSkill : SkillBase
{
    public MHurtEnhanceSkill()
    {
        targetMustBeHuman = true;
    }
    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        if (!isHaveUsed && !inHighLight)
        {
            isHaveUsed = true;
            // Example: an attr.val of 0.2 adds -0.2 to mgRate here and +0.2 in EndWork.
            SetEffect(-1f * attr.val);
        }

        if (inHighLight && !isHaveUsed)
        {
            isHaveUsed = true;
        }

        return true;
    }

    public override void EndWork()
    {
        if (isHaveUsed)
        {
            SetEffect(attr.val);
        }
    }

    protected void SetEffect(float val)
    {
		BaseAttribute buff = new BaseAttribute();
        buff.extAttr.mgRate = val;
		target.AddAttribute(buff, true);
		Debug.Log("MHurtEnhanceSkill trigger!");
    }
}
