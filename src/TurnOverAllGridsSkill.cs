/*
 * Prop that needs at least one usable grid to trigger; its DoWork adds nothing beyond the base
 * call.
 */
using UnityEngine;

public class TurnOverAllGridsSkill : PropSkillBase
{
	public TurnOverAllGridsSkill():
		base()
	{
		isTargetSelf = true;
	}
	public override bool CheckIsTrigger (ref string tips)
	{
		if (!base.CheckIsTrigger(ref tips)) {
			return false;
		}
		if (GameData.usableGridList.Count <= 0) {
			tips = Localization.Get("ppc_turnover_all");
			return false;
		}
		return true;
		
	}
	public override bool DoWork ()
	{
		base.DoWork ();
		return true;
	}
}
