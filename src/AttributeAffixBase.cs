/// <summary>
/// Adds affectVal to the owner's stats on Init and takes the same amount off on UnInit.
/// </summary>
public class AttributeAffixBase : AffixSkillBase
{
	public bool isRemoved;

	public bool isTemporary;

	// Handed to AddAttribute, so that the stats refresh at once or later.
	public bool isAutoRefresh;

	// Set by the temples (CoinBonusAffix then shows its buff icon).
	public bool IsMaxValScale;

	public AttributeAffixBase()
	{
		isTargetSelf = true;
		usageType = AffixUsageType.eAttribute;
	}

	public override void SetOwner(Actor actor)
	{
		base.SetOwner(actor);
		owner.attrAffixList.Add(this);
	}

	protected virtual void SetEffect(float val)
	{
	}

	protected override bool Init()
	{
		SetEffect(affectVal);
		return true;
	}

	protected override void UnInit()
	{
		isRemoved = true;
		// Negates the value rolled at Init, so affectVal must not change while the affix is
		// applied.
		SetEffect(affectVal * -1f);
		owner.attrAffixList.Remove(this);
	}
}
