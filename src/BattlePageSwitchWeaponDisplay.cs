/*
 * Briefly flashes the weapon now in hand. Show sets the mask to the active set, sets the icon and
 * the quality background, then fades both in. OnTweenEnd runs after each tween: after the fade-in
 * it plays the fade-out, and after the fade-out it hides the object. Start hides the object at
 * first.
 */
using UnityEngine;

public class BattlePageSwitchWeaponDisplay : MonoBehaviour
{
	public UISprite bgSprite;
	public UISprite equipSprite;
	public TweenAlpha bgTweenAlpha;
	public TweenAlpha equipTweenAlpha;
	public UISprite maskSPrite;

	/// <summary>
	/// Indexed by quality: normal, magic, rare, unique.
	/// </summary>
	private static string[] slotBgName = {"bag_grid_bg", "bag_grid_blue_bg"
	, "bag_grid_purple_bg", "bag_grid_orange_bg"};
	void Start()
	{
		ChangeMask();
		gameObject.SetActive(false);
	}

	void ChangeMask()
	{
		Hero hero = Hero.GetInstance();
		if(hero.isUsingBackupEquip)
		{
			maskSPrite.spriteName = "btn_shift_2";
		}
		else
		{
			maskSPrite.spriteName = "btn_shift_1";
		}
	}

	public void Show(EquipAttribute equipAttr)
	{
		ChangeMask();
		// A null equipment shows nothing, though the mask is still updated.
		if(equipAttr!=null)
		{
			gameObject.SetActive(true);
			equipSprite.spriteName = equipAttr.spriteName;
			switch(equipAttr.quality)
			{
			case EquipQuality.eNormal:
				bgSprite.spriteName = slotBgName[0];
				break;
			case EquipQuality.eMagic:
				bgSprite.spriteName = slotBgName[1];
				break;
			case EquipQuality.eRare:
				bgSprite.spriteName = slotBgName[2];
				break;
			case EquipQuality.eUnique:
				bgSprite.spriteName = slotBgName[3];
				break;
			// Any other quality keeps the previous background.
			default:
				break;
			}
			bgTweenAlpha.PlayForward();
			equipTweenAlpha.PlayForward();
		}
	}

	public void OnTweenEnd()
	{
		Debug.Log("amoutjalkdsaklsd : " + bgTweenAlpha.amountPerDelta);
		// amountPerDelta is non-negative while playing forward and negative after PlayReverse,
		// which tells the end of the fade-in apart from the end of the fade-out.
		if(bgTweenAlpha.amountPerDelta>=0)
		{
			bgTweenAlpha.PlayReverse();
			equipTweenAlpha.PlayReverse();
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
