/*
 * Shows one hero in the selection panel and reports clicks by setting the panel's Select to this
 * button; property setters drive the avatar, name and lock overlay.
 */
using UnityEngine;

public class MainSceneHeroButton : MonoBehaviour {
	public MainSceneSelectHeroPanel heroPanel;
	public UISprite selectSprite;
	public UISprite avatar;
	public UISprite lockSprite;
	/// <summary>
	/// The lock state exists only as the lock sprite's active flag.
	/// </summary>
	public bool isLock {
		get {
			return lockSprite.gameObject.activeSelf;
		}
		set {
			lockSprite.gameObject.SetActive (value);
		}
	}
	public UILabel nameLabel;
	private HeroAttrClone attr;
	private bool mCommingSoon;
	public bool CommingSoon {
		get {
			return mCommingSoon;
		}
		set {
			mCommingSoon = value;
			// Setting false does not restore the avatar or name; heroAttr must be reassigned for
			// that.
			if (value == true) {
				avatar.gameObject.SetActive (false);
				nameLabel.text = "?";
			}
		}
	}

	public HeroAttrClone heroAttr {
		get {
			return attr;
		}
		set {
			attr = value;
			avatar.spriteName = attr.selectAvatarName;
			// Locked heroes show "???" instead of their name.
			nameLabel.text = attr.isUnlock ? attr.actorName : "???";
		}
	}
	private void OnClick() {
		heroPanel.Select = this;
	}
}
