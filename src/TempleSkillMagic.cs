/*
 * Temple buff that restores the hero's MP once and shows a toast; disabling does nothing.
 */
using UnityEngine;

public class TempleSkillMagic : TempleSkillBase
{
	public TempleSkillMagic(TempleAttribute attr): base(attr) {
		
	}
	public override void SetEffect ()
	{
		Hero hero = (Hero)parentActor;
		hero.RestoreMp(1f);
		CommonTooltip.Instance.ShowToast(Localization.Localize("at_resume_magic"), 3f);
	}
	public override void DisableEffect ()
	{
		
	}
}
