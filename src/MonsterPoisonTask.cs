/*
 * Monster poison. MonsterPoisonSkill obtains an MPosionSkill for its skill type and gives it the
 * monster's avatar sprite. Each run stops for a target with poison immunity, all immunity or the
 * prop anti-debuff. Otherwise it records the sprite as the cause of a hero death. The first run
 * records the damage base and updates the poison debuff display, and later runs deal poison damage
 * scaled by usedTime. EndWork clears the display and, when typeValue is 0 or more, clears the
 * rounds of the registered poison instance.
 */
using UnityEngine;

public class MonsterPoisonSkill : MonsterSkillBySkillBase
{
	public MonsterPoisonSkill()
	{
		isNeedAtk = true;
	}

	public override void GenerateSkill()
	{
		// The sprite is set right after creation because DoWork reads its atlas and sprite name to
		// record the death cause.
		skill = MonsterSkillImpBase.AddInst(attr.skillType, typeof(MPosionSkill));
		(skill as MPosionSkill).SetSprite((owner as Monster).avatarComponent);
	}
}

public class MPosionSkill : MonsterSkillImpBase
{
    /// <summary>
    /// When true, a hero death is recorded as a death by trap instead of an ordinary death.
    /// </summary>
    public bool isTrap = false;
    // 小于0时结束后不清除已登记的中毒实例
    public int typeValue;

    public MPosionSkill()
    {
        targetMustBeHuman = true;
		isStackable = true;
    }

    /// <summary>
    /// This value is static and shared by all instances, and it is subtracted from every damage
    /// tick.
    /// </summary>
    public static int debuffVal = 0;
	protected int dmgBase;
	
	protected UISprite displaySprite;

	public void SetSprite(UISprite sprite)
	{
		displaySprite = sprite;
	}

    public override bool DoWork()
    {
        if(!base.DoWork())
        {
            return false;
        }

        if (target.HasBehaviorState(ActorBuffState.ePoisonImmune) ||
            target.HasBehaviorState(ActorBuffState.eAllImmune) ||
            target.HasBehaviorState(ActorBuffState.eDebuffAntiByProp))
        {
            return false;
        }
        
        if (isTrap)
        {
            // The death cause is recorded on every run that passes the immunity check, before any
            // damage is dealt.
            GameData.SetHeroDieOfTrap(displaySprite.atlas, displaySprite.spriteName);
        }
        else
        {
            GameData.SetHeroDie(displaySprite.atlas, displaySprite.spriteName);
        }
        
        if (!isHaveUsed && !inHighLight)
        {
            // With no parent actor, the base is the attribute value. Otherwise, it is the parent's
            // last attack damage.
            if(parentActor == null)
            {
                dmgBase = (int)attr.val;
            }
            else
            {
                dmgBase = parentActor.LastAttackDmg;
            }
            isHaveUsed = true;
            // usedTime is passed as the value of the poison debuff display.
            BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.ePoison, usedTime);
            return true;
        }
        if (inHighLight && !isHaveUsed)
        {
            if (parentActor == null)
            {
                dmgBase = (int)attr.val;
            }
            else
            {
                dmgBase = parentActor.LastAttackDmg;
            }
            BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.ePoison, usedTime);
            isHaveUsed = true;
        }
        else
        {
            SetEffect(attr.val);
        }

        return true;
    }

    protected void SetEffect(float rate)
    {
        // Example: a base of 20, a rate of 0.25, a usedTime of 3 and a debuffVal of 2 give ceil(5)
        // * 3 - 2 = 13.
        int hpVal = Mathf.CeilToInt(dmgBase * rate) * usedTime - debuffVal;
        target.TakeMagicDamage(hpVal, MagicType.ePoison, false, true);
    }

    public override void EndWork()
    {
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.ePoison, 0);
        if (typeValue >= 0)
        {
            ForceUninit();
        }
    }

    public static void ForceUninit()
    {
        // Looks up the ePoison entry in the static skillMap, so callers such as the antidote props
        // can reach the registered instance without holding it. When no instance is registered,
        // nothing happens.
        if (skillMap.ContainsKey(MonsterActiveSkillType.ePoison))
        {
            MonsterSkillImpBase skillInst = skillMap[MonsterActiveSkillType.ePoison];
            skillInst.ClearRound();
        }
    }
}
