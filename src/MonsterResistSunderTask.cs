/*
 * A monster skill that needs an attack and creates a stackable MResistSunderSkill. On first use
 * outside highlight, it adds the negated attribute value to the human target's resist rate and
 * turns on the resist-sunder debuff display. EndWork clears the display and adds the value back if
 * the skill was used.
 */
using UnityEngine;

public class MonsterResistSunderSkill : MonsterSkillBySkillBase
{
	public MonsterResistSunderSkill()
	{
		isNeedAtk = true;
	}

	public override void GenerateSkill()
	{
		skill = new MResistSunderSkill();
	}
}

public class MResistSunderSkill : SkillBase
{
    public MResistSunderSkill()
    {
        targetMustBeHuman = true;
		isStackable = true;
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
            // Example: an attr.val of 0.15 adds -0.15 to resistRate here and +0.15 in EndWork.
            SetEffect(-1f * attr.val);
            BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eResistSunder, 1);
            return true;
        }

        if (inHighLight && !isHaveUsed)
        {
            isHaveUsed = true;
        }

        return true;
    }

    public override void EndWork()
    {
        // The display is cleared even if the skill never ran.
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eResistSunder, 0);

        if (isHaveUsed)
        {
            SetEffect(attr.val);
        }
    }

    protected void SetEffect(float val)
    {
		BaseAttribute buff = new BaseAttribute();
        buff.extAttr.resistRate = val;
		target.AddAttribute(buff, true);
		Debug.Log("ResistSunderSkill trigger!");
    }
}
