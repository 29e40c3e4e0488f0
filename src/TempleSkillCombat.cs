/*
 * Temple buff adding 1 to the hero's atkRate while active and removing it on disable; parentActor
 * must be a Hero for the casts to succeed.
 */
using UnityEngine;

public class TempleSkillCombat : TempleSkillBase
{
	public TempleSkillCombat(TempleAttribute attr): base(attr) {
	}
	public override void SetEffect ()
	{
		Hero hero = (Hero)parentActor;
		BaseAttribute attr = new BaseAttribute();
		attr.extAttr.atkRate = 1f;
		hero.AddAttribute(attr, true);
	}
	public override void DisableEffect ()
	{
		Hero hero = (Hero)parentActor;
		BaseAttribute attr = new BaseAttribute();
		attr.extAttr.atkRate = -1f;
		hero.AddAttribute(attr, true);
		Debug.Log("attack restore to normal");
	}
	public override bool DoWork ()
	{
		if(!base.DoWork ()) {
			return false;
		}
		return true;
	}
}
