using UnityEngine;

/// <summary>
/// Relive button: when the hero's TryReborn succeeds, it stops the death countdown and destroys the
/// panel.
/// </summary>
public class DeadingPanelCommonButton : CommonClickButton {
	
	public DeadingPnael panel;

	public void OnReliveButtonClick()
	{
		Hero hero = Hero.GetInstance();
		if(hero.TryReborn())
		{
			panel.StopCouting();
			NGUITools.Destroy(panel.gameObject);
		}
	}
}
