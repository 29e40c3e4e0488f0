/*
 * Shows one equipment offer in the equipment shop, and a left click makes it the shop panel's
 * selection. It draws the icon, quality background and requirement overlay like a backpack cell,
 * but with no lock or alpha change. Dragging is disabled and any drop onto it returns null.
 */
using UnityEngine;

/// <summary>
/// 出售装备格子
/// </summary>
public class BackpackSaleEquipSlot : BackpackSlot
{
    //格子选中底图
    public UISprite selected;

    public override void OnLeftButtonClick() {
        BackpackInit.Instance.equipShopPanel.Selected = this;
    }

    /// <summary>
    /// A null or empty bgSpriteName falls back to slotBgName[0], used for normal quality and for
    /// empty slots. Magic, rare and unique use slotBgName[1] to [3], and isInOpacity is stored
    /// without any alpha being applied.
    /// </summary>
    public override void RefreshSlotByEquipAttr(bool isOpacity ,string bgSpriteName = null) {
        string bgSprintTmp;
        if (string.IsNullOrEmpty(bgSpriteName)) {
            bgSprintTmp = slotBgName[0];
        } else {
            bgSprintTmp = bgSpriteName;
        }
        var bgsp = bgSprintTmp;


        Hero hero = Hero.GetInstance();
        //属性存在
        if (IsEquipExist(attr)) {
            if (!attr.IsfitRequire(hero)) {
                disableSprite.gameObject.SetActive(true);
            } else {
                disableSprite.gameObject.SetActive(false);
            }

            //显示icon
            icon.gameObject.SetActive(true);
            icon.spriteName = attr.spriteName;

            //改变品质
            switch (attr.quality) {
                case EquipQuality.eNormal:
                    background.spriteName = bgsp;
                    break;
                case EquipQuality.eMagic:
                    background.spriteName = slotBgName[1];
                    break;
                case EquipQuality.eRare:
                    background.spriteName = slotBgName[2];
                    break;
                case EquipQuality.eUnique:
                    background.spriteName = slotBgName[3];
                    break;
                default:
                    break;
            }

            //设置透明度
            isInOpacity = isOpacity;
        }

        //属性不存在
        //不显示icon
        else {
            icon.gameObject.SetActive(false);

            background.spriteName = bgsp;

            disableSprite.gameObject.SetActive(false);
        }
    }

    public override bool DragAvailable() {
        return false;
    }

    public override BackpackSlot Replace(BackpackSlot item) {
        return null;
    }

    public override void OnRightButtonClick() {
    }
}
