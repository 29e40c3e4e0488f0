/*
 * A prop button that acts as a shop entry or a selected slot, depending on type; the Attr setter
 * fills its visuals for that role, and a click reports the button to the panel's matching
 * selection property.
 */
using UnityEngine;

public class MainScenePropSelectButton : MonoBehaviour {
	public MainScenePropPanel propPanel;
	public MainScenePropSelectButtonType type;
	public UISprite propSprite;
	public UISprite selectedSpite;
	public UILabel detailLabel;
	public UISprite lockSprite;

	private PropAttribute attr;

	public PropAttribute Attr {
		get {
			return attr;
		}
		set {
			attr = value;
			// Sale buttons read attr without a null check; the lock overlay shows when the prop is
			// not in the drop pool.
			if (type == MainScenePropSelectButtonType.MainScenePropSelectSale) {
				propSprite.spriteName = attr.spriteName;
				detailLabel.text = attr.detail;
				lockSprite.gameObject.SetActive (!attr.isInDropPool);
			} else if (type == MainScenePropSelectButtonType.MainScenePropSelected) {
				// Selected slots accept null and show the "none" sprite as an empty slot.
				if (value == null) {
					propSprite.spriteName = "none";
				} else {
					propSprite.spriteName = attr.spriteName;
				}
			}
		}
	}
	private void OnClick() {
		// A type that matches neither branch ignores the click.
		if (type == MainScenePropSelectButtonType.MainScenePropSelectSale) {
			propPanel.SelectedSaleButton = this;
		} else if (type == MainScenePropSelectButtonType.MainScenePropSelected) {
			propPanel.SelectedBuyedButton = this;
		}
	}
}
