/*
 * A monster skill that needs an attack and obtains an MCurseSkill implementation for its skill
 * type. The curse turns on the take-advantage debuff display. Once usedTime reaches 5, it adds the
 * negated attribute value to the target's HP rate. EndWork clears the display and adds the
 * attribute value back when the curse was used.
 */
using UnityEngine;

public class MonsterCurseSkill : MonsterSkillBySkillBase
{
	public MonsterCurseSkill()
	{
		isNeedAtk = true;
	}

	public override void GenerateSkill()
	{
		// The implementation comes from MonsterSkillImpBase.AddInst, given attr.skillType and the
		// MCurseSkill type.
		skill = MonsterSkillImpBase.AddInst(attr.skillType, typeof(MCurseSkill));
	}
}

public class MCurseSkill : MonsterSkillImpBase
{
    public MCurseSkill()
    {
        targetMustBeHuman = true;
    }

    /// <summary>
    /// This flag is static, so all MCurseSkill instances share it. Once set, it stops CheckState
    /// from applying the HP-rate penalty again until it is reset.
    /// </summary>
    protected static bool isEnable = false;
    protected void CheckState()
    {
        // Example: with attr.val 0.3, the first check at which usedTime is 5 or more adds -0.3 to
        // hpRate.
        if (!isEnable && usedTime >= 5)
        {
            isEnable = true;
            SetEffect(-1f * attr.val);
        }
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        if (!isHaveUsed && !inHighLight)
        {
            // The flag is reset on first use so that a penalty left from an earlier curse does not
            // block this one.
            isEnable = false;
            isHaveUsed = true;

            CheckState();

            BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eTakeAdvantage, 1);
            return true;
        }
        if (inHighLight && !isHaveUsed)
        {
            isHaveUsed = true;
        }

        CheckState();

        return true;
    }

    public override void EndWork()
    {
        // The debuff display is cleared whether or not the curse was used.
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eTakeAdvantage, 0);

        if (isHaveUsed)
        {
            SetEffect(attr.val);
            isEnable = false;
        }
    }

    protected void SetEffect(float rate)
    {
        BaseAttribute buff = new BaseAttribute();
        buff.extAttr.hpRate = rate;
        target.AddAttribute(buff, true);
        Debug.Log("MCurseSkill trigger!");
    }
}
