/*
 * Temple buff adding 0.5 to the hero's resistRate with a toast; disabling subtracts the same 0.5.
 * The factory creates it for TempleType.eResist.
 */
using UnityEngine;

public class TempleSkillResist : TempleSkillBase
{
	public TempleSkillResist(TempleAttribute attr): base(attr) {
		
	}
	public override void SetEffect ()
	{
		Hero hero = (Hero)parentActor;
		BaseAttribute attr = new BaseAttribute();
		attr.extAttr.resistRate = 0.5f;
		hero.AddAttribute(attr, true);
		CommonTooltip.Instance.ShowToast(Localization.Localize("at_resist_up"), 3f);
	}
	public override void DisableEffect ()
	{
		Hero hero = (Hero)parentActor;
		BaseAttribute attr = new BaseAttribute();
		attr.extAttr.resistRate = -0.5f;
		hero.AddAttribute(attr, true);
		Debug.Log("Resist restore to normal");
	}
}
