/*
 * Temple buff adding 1 to the hero's resistRate, the same field that the frost, poison and thunder
 * buffs adjust, and taking it back on disable.
 */
using UnityEngine;

public class TempleSkillFire : TempleSkillBase
{
	public TempleSkillFire(TempleAttribute attr): base(attr) {
		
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
		Debug.Log("fire defense restore to normal");
	}
	public override bool DoWork ()
	{
		if(!base.DoWork ()) {
			return false;
		}
		return true;
	}
}
