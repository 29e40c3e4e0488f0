/*
 * A tutorial door. Clicks do nothing until the hero is initialised and monsters are enabled. While
 * it is locked, a click spends one key and starts the unlock animation and portal effect. Once it
 * is unlocked, a click advances the tutorial step.
 */
using UnityEngine;

public class TutorialPortal : GridBase {
	public UISpriteAnimation normalDoorAni;
	public bool isLocked = true;

	// Use this for initialization
	protected override void Start()
	{
		UpdateGrids(false, false, false);
	}
	
	public override void OnLeftClick()
	{
		if (!Hero.isInitCompleted || !MonsterBase.m_isEnable) {
			return;
		}

		if(isLocked) {
			// With no key, the door stays locked and the player gets a sound and a toast.
			if(GameData.KeyCount <= 0) {
				Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                CommonTooltip.Instance.ShowToast(Localization.Get("at_not_enough_key"), 3);
				return;
			}

			GameData.KeyCount--;
			normalDoorAni.enabled = true;
			SkillFxManager.PlayPortalAppear(transform.localPosition);
			isLocked = false;
		} else {
			TutorialTip.GetInstance().TutorialStepIndex++;
		}

	}
	
	public override void OnRightClick()
	{

	}
}
