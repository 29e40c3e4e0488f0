using UnityEngine;

/// <summary>
/// Magic boost that raises the owner's own magic rate while it is active.
/// </summary>
public class MonsterMgSkill : MonsterSkillBySkillBase
{
    public MonsterMgSkill()
    {
    }
    protected override bool CheckTriggerState()
    {
        // Only triggers once the owner has dropped to 80% hp or less.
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

        if (!hasSkillInited && !inHighLight)
        {
            hasSkillInited = true;
            SetEffect(triggerAttr.effectVal.val);
        }

        if (inHighLight && !hasSkillInited)
        {
            hasSkillInited = true;
        }

        return true;
    }
    public override void EndWork()
    {
        if (hasSkillInited)
        {
            // Undoes the +val that DoWork applied to the owner, which is the same actor SetEffect
            // buffs.
            SetEffect(-1f*triggerAttr.effectVal.val);
        }
    }
    protected void SetEffect(float val)
    {
		BaseAttribute buff = new BaseAttribute();
        buff.extAttr.mgRate = val;
		owner.SetAttr(buff, true);
		Debug.Log("MMgSkill trigger!");
    }
}
