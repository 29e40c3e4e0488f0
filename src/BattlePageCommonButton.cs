/*
 * Battle HUD handlers: one uses a magic bottle, but only while the bottle UI is enabled, and the
 * other opens the hero status tooltip.
 */
using UnityEngine;

public class BattlePageCommonButton : CommonClickButton
{
	public MagicBltUI magicUI;
	int clickCount = 0;

	public void OnMagicBtnClick()
	{
		if(MagicBltUI.isEnable)
		{
			magicUI.UseBottle();
		}
	}

	public void OnHeroAvatarClick()
	{
		CommonTooltip.Instance.ShowHeroStatus(true);
	}
}
