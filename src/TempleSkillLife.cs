/*
 * Temple buff that restores the hero's HP once and shows a toast; nothing is undone on disable.
 */
using UnityEngine;
public class TempleSkillLife : TempleSkillBase
{
	public TempleSkillLife(TempleAttribute attr): base(attr) {
		
	}
	public override void SetEffect ()
	{
		Hero hero = (Hero)parentActor;
		hero.RestoreHp(1f);
		CommonTooltip.Instance.ShowToast(Localization.Localize("at_resume_life"), 3f);
	}
	public override void DisableEffect ()
	{
		
	}
}
