/*
 * A monster skill that can trigger only when the owner's HP percentage is at or below 0.8. Its
 * MMgSkill adds the attribute value to the parent actor's magic rate on first use outside
 * highlight. EndWork subtracts the value again if the skill was used.
 */
using UnityEngine;

public class MonsterMgSkill : MonsterSkillBySkillBase
{
    public MonsterMgSkill()
    {
    }
    protected override bool CheckTriggerState()
    {
        // Example: an owner at 0.85 does not trigger, while one at 0.8 does.
        if (owner.attrHpPercent > 0.8f)
        {
            return false;
        }
        return true;
    }

    public override void GenerateSkill()
    {
        skill = new MMgSkill();
    }
}

public class MMgSkill : SkillBase
{
    public MMgSkill()
    {
        targetMustBeHuman = true;
    }
    public override bool DoWork()
    {
        if(!base.DoWork())
        {
            return false;
        }

        if (!isHaveUsed && !inHighLight)
        {
            isHaveUsed = true;
            SetEffect(attr.val);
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
            SetEffect(-1f*attr.val);
        }
    }
    protected void SetEffect(float val)
    {
		BaseAttribute buff = new BaseAttribute();
        buff.extAttr.mgRate = val;
		// The buff goes to the parent actor, not to the target, even though targetMustBeHuman is
		// set.
		parentActor.AddAttribute(buff, true);
		Debug.Log("MMgSkill trigger!");
    }
}
