/*
 * Base for item affixes: SetAffixAttr rolls affectVal once from the attribute's range, SetOwner
 * records the owning actor, and SetTarget and RemoveTarget run the inherited Init and UnInit
 * hooks, so subclasses need SetOwner before RemoveTarget.
 */
using UnityEngine;

public class AffixSkillBase : AutoWorkBase
{
	public AffixBaseAttribute attr;

	public AffixUsageType usageType;

	public Actor target;

	public Actor owner;

	public bool isTargetSelf;

	public bool isClearByLevel;

	public bool isResetByLevel;

	protected bool isUsed;

	protected bool isSuspend;

	protected float affectVal = -1f;

	public GodBuffAttribute godBuff;

	public virtual void SetAffixAttr(AffixBaseAttribute attr)
	{
		this.attr = attr;
		GetAffectVal();
	}

	public virtual void SetTarget(Actor actor)
	{
		target = actor;
		Init();
	}

	public virtual void RemoveTarget()
	{
		UnInit();
	}

	public virtual void ResetTarget()
	{
	}

	public virtual void SetOwner(Actor actor)
	{
		owner = actor;
	}

	protected void GetAffectVal()
	{
		// A null attribute or a max below min gives 0, equal bounds skip the draw, and otherwise
		// min 2, max 5 yields a float from 2 to 5.
		if (attr == null || attr.maxVal < attr.minVal)
		{
			affectVal = 0f;
		}
		else if (attr.minVal == attr.maxVal)
		{
			affectVal = attr.maxVal;
		}
		else
		{
			affectVal = Random.Range(attr.minVal, attr.maxVal);
		}
	}

	public virtual void Resume()
	{
		isSuspend = false;
	}

	public virtual void Suspend()
	{
		isSuspend = true;
	}

	public virtual void OnPetrochemicalDebuffSet()
	{
	}
}
