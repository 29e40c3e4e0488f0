/*
 * Temple buff adding 100 to the hero's mf with a toast, created by the factory for
 * TempleType.eRune; disabling subtracts the same 100.
 */
using UnityEngine;

public class TempleSkillRune : TempleSkillBase
{
	public TempleSkillRune(TempleAttribute attr): base(attr) {
		
	}
	public override void SetEffect ()
	{
		Hero hero = (Hero)parentActor;
		BaseAttribute attr = new BaseAttribute();
		attr.extAttr.mf = 100;
		hero.AddAttribute(attr, true);
		CommonTooltip.Instance.ShowToast(Localization.Localize("at_luck_up"), 3f);
	}
	public override void DisableEffect ()
	{
		Hero hero = (Hero)parentActor;
		BaseAttribute attr = new BaseAttribute();
		attr.extAttr.mf = -100;
		hero.AddAttribute(attr, true);
		Debug.Log("MF restore to normal");
	}
}
