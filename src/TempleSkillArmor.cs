/*
 * Temple buff that raises the hero's armorRate by 1 while active and subtracts the same 1 when
 * disabled, so the two changes cancel. parentActor must be a Hero, or the cast throws.
 */
using UnityEngine;

public class TempleSkillArmor : TempleSkillBase
{
	public TempleSkillArmor(TempleAttribute attr): base(attr) {

	}
	public override void SetEffect ()
	{
		Hero hero = (Hero)parentActor;
		BaseAttribute attr = new BaseAttribute();
		attr.extAttr.armorRate = 1f;
		hero.AddAttribute(attr, true);
	}
	public override void DisableEffect ()
	{
		Hero hero = (Hero)parentActor;
		BaseAttribute attr = new BaseAttribute();
		attr.extAttr.armorRate = -1f;
		hero.AddAttribute(attr, true);
		Debug.Log("armor restore to normal");
	}
	public override bool DoWork ()
	{
		if(!base.DoWork()) {
			return false;
		}
		return true;
	}
}
