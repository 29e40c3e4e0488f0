/*
 * Adds 1 to the hero's resistRate while active and subtracts 1 on disable; DoWork only passes on
 * the base result. parentActor must be a Hero.
 */
using UnityEngine;

public class TempleSkillThunder : TempleSkillBase
{
	public TempleSkillThunder(TempleAttribute attr): base(attr) {
		
	}
	public override void SetEffect ()
	{
		Hero hero = (Hero)parentActor;
		BaseAttribute attr = new BaseAttribute();
		attr.extAttr.resistRate = 1f;
		hero.AddAttribute(attr, true);
	}
	public override void DisableEffect ()
	{
		Hero hero = (Hero)parentActor;
		BaseAttribute attr = new BaseAttribute();
		attr.extAttr.resistRate = -1f;
		hero.AddAttribute(attr, true);
		Debug.Log("thunder resist restore to normal");
	}
	public override bool DoWork ()
	{
		if(!base.DoWork ()) {
			return false;
		}
		return true;
	}
}
