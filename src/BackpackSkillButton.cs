/*
 * Holds one skill offer in the skill shop. Assigning Attr shows or hides the button and sets its
 * icon, and a click makes it the shop's selection.
 */
using UnityEngine;

/// <summary>
/// 这不是随便的按钮
/// </summary>
public class BackpackSkillButton : MonoBehaviour {
	public UISprite iconSprite;
	public UISprite selectedSprite;

	HeroSkillAttribute mAttr;

	public HeroSkillAttribute Attr {
		get {
			return this.mAttr;
		}
		set {
			this.mAttr = value;
			if ( value == null ) {
				gameObject.SetActive( false );
			} else {
				gameObject.SetActive( true );
				iconSprite.spriteName = value.NormalSprite; 
			}
		}
	}

	/// <summary>
	/// 点击按钮
	/// </summary>
	void OnClick()  {
		if ( this.Attr != null ) {
			BackpackInit.Instance.skillShop.SelectSale = this;
		}
	}
}
