/*
 * Displays one god option; assigning Attr sets the icon and a two-line name-and-detail label,
 * using Chinese or English text depending on GameData.forceChinese.
 */
using UnityEngine;

public class MainSceneGodSelectButton : MonoBehaviour {
	public MainScene mainScene;
	public UISprite iconSprite;
	public UILabel detailLabel;
	public UISprite selectedSprite;
	private GodAttribute mAttr;
	public GodAttribute Attr {
		get {
			return mAttr;
		}
		set {
			mAttr = value;
			// A null value is stored, but the icon and label keep showing the previous god.
			if (value != null) {
				iconSprite.spriteName = value.spriteName;
				if (GameData.forceChinese) {
					detailLabel.text = value.name + "\n" + value.detail;
				} else {
					detailLabel.text = value.nameEn + "\n" + value.detailEn;
				}
			}
		}
	}
	void OnClick() {
	}
}
