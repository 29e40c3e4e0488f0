/*
 * Tombstone that hands back a saved gift of hp, mp and up to two items, stored as XML in
 * PlayerPrefs under HeroGift. A left click parses the gift and refuses with a sound and a toast
 * when the backpack lacks room. Otherwise it restores mp and hp, gives each item through GetEquip,
 * destroys the stone and clears the saved string.
 */
using System;
using UnityEngine;

public class TombStone : GridBase 
{
    public UISprite sprite;

    public override void OnLeftClick()
    {
        Hero self = Hero.GetInstance();

        String tombData = PlayerPrefs.GetString("HeroGift");

        // With no saved gift GetString gives an empty string, so the click does nothing.
        if (tombData == null || tombData.Length < 1)
            return;

        HeroGiftInfo info = XmlWork.Convert2Obj<HeroGiftInfo>(tombData);

        if (info == null)
            return;

        // Both existing items are counted before WearEquip is tried, so free slots must cover
        // both; e.g. two items and one free slot are refused.
        int equipCount = 0;
        if (BackpackSlot.IsEquipExist(info.equip1))
            equipCount++;
        if (BackpackSlot.IsEquipExist(info.equip2))
            equipCount++;

        int backpackSpace = self.GetFreeBackpackSlotCount();
        if (equipCount > backpackSpace)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            CommonTooltip.Instance.ShowToast(Localization.Get("at_not_enough_backpack_slot"),3f);
            return;
        }


        Singleton2Mono<AudioManager>.GetInstance().PlayGetTomb();
        CommonTooltip.Instance.ShowTombStoneTip(true, info.hp, info.mp, info.equip1, info.equip2);

        self.RestoreMp(info.mp);
        self.RestoreHp(info.hp);


        GetEquip(self,info.equip1);
        GetEquip(self,info.equip2);

        NGUITools.Destroy(gameObject);
        PlayerPrefs.SetString("HeroGift", null);

    }

    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, Localization.Get("bt_tomb_stone"), Localization.Get("bt_tomb_stone_detail"), sprite.atlas, sprite.spriteName, null, null, false);
    }

    protected override void Start()
    {
        base.Start();

        UpdateGrids(false, false, false);
    }

    protected void GetEquip(Hero hero, EquipAttribute equip)
    {
        // An item goes to the backpack only when it exists and WearEquip returns false; it gets a
        // new id from EquipDatabase.AddItem and the hero as owner first.
        if (hero != null && BackpackSlot.IsEquipExist(equip) && !hero.WearEquip(equip))
        {
            //特殊处理,保持Id不变
            int userEquipId = EquipDatabase.AddItem(hero.userHeroId,equip);

            equip.userEquipId = userEquipId;
            equip.owner = hero;
            
            hero.AddEquipmentToBackpack(equip);
        }
    }
}
