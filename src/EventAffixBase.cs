/// <summary>
/// Registers in GameData's global event-affix list, which GameData.EventAffixListAutoWork runs,
/// and is removed from it on UnInit.
/// </summary>
public class EventAffixBase : AffixSkillBase
{
	public EventAffixBase()
	{
		usageType = AffixUsageType.eEvent;
	}

	public override void SetOwner(Actor actor)
	{
		base.SetOwner(actor);
		GameData.AddToEventAffixList(this);
	}

	protected override void UnInit()
	{
		GameData.RemoveFromEventAffixList(this);
	}
}
