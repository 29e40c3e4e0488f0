/*
 * Temple buff raising the hero's coinRate by 1 and showing a toast, then lowering coinRate by the
 * same 1 when disabled, so the two changes cancel.
 */
using UnityEngine;

public class TempleSkillMoney : TempleSkillBase
{
	public TempleSkillMoney(TempleAttribute attr): base(attr) {
		
	}
	public override void SetEffect ()
	{
		Hero hero = (Hero)parentActor;
		BaseAttribute attr = new BaseAttribute();
		attr.extAttr.coinRate = 1f;
		hero.AddAttribute(attr, true);
		CommonTooltip.Instance.ShowToast(Localization.Localize("at_money_get_up"), 3f);
	}
	public override void DisableEffect ()
	{
		Hero hero = (Hero)parentActor;
		BaseAttribute attr = new BaseAttribute();
		attr.extAttr.coinRate = -1f;
		hero.AddAttribute(attr, true);
		Debug.Log("GF restore to normal");
	}
}
