/*
 * Shop entry widget holding its row's attributes. CheckBought sets whether the buy button can be
 * pressed.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour {

    public UISprite headSprite;
    public UILabel nameLabel;
    public UILabel detailLabel;
    public UIImageButton buyButton;
    public UILabel priceLabel;

    public ShopItemAttribute attr;
	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// The button starts enabled. A non-prop item is disabled when GameData.shopItemList has an
    /// entry with the same id. A prop is enabled only while its PropAttribute is not in the drop
    /// pool.
    /// </summary>
    public void CheckBought() {
        buyButton.isEnabled = true;
        if (attr.type != ShopItemType.eProp) {
            foreach (ShopItemAttribute item in GameData.shopItemList) {
                if (item.id == attr.id) {
                    buyButton.isEnabled = false;
                    break;
                }
            }
        } else {
            PropAttribute propAttr = GameData.propMap[attr.propType];
            buyButton.isEnabled = !propAttr.isInDropPool;
        }
    }
}
