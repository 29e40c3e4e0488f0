/*
 * Fills the backpack screen's text labels from the hero's current state. RefreshAttribute reads
 * the hero's totals once, using the eGetAll action. It writes the attack range, armor, four base
 * stats and both coin counts into labels that it finds by GameObject name, and SetLabelText does
 * the lookup and assignment for each label.
 */
using UnityEngine;

public class BackInit : MonoBehaviour
{
    public GameObject[] equipSlotList;
    public GameObject[] itemSlotList;

    void Start()
    {
        InitBackpack();
    }

    void Update()
    {
    }

    public void InitBackpack()
    {
    }

    public static void RefreshAttribute()
    {
        Hero hero = Hero.GetInstance();
        EquipAttribute totalAttr = hero.GetAttrValueByAction(AttrOperateAction.eGetAll);

        // The attack range: minimum---maximum.
        SetLabelText("hero_label_attack",
            hero.CalcAtkRangeByEquipSlot(EquipSlot.eMainHand, false, AttrOperateAction.eGetAll) + "---" +
            hero.CalcAtkRangeByEquipSlot(EquipSlot.eMainHand, true, AttrOperateAction.eGetAll));
        // Armor shows only minDEF from the totals.
        SetLabelText("hero_label_armor", totalAttr.minDEF.ToString());
        SetLabelText("hero_label_str", totalAttr.strength + string.Empty);
        SetLabelText("hero_label_dex", totalAttr.dex + string.Empty);
        SetLabelText("hero_label_int", totalAttr.intelligence + string.Empty);
        SetLabelText("hero_label_sta", totalAttr.stamina + string.Empty);
        SetLabelText("backpack_money", GameData.curUserProp.goldCoins.ToString());
        SetLabelText("backpack_token_coins", GameData.curUserProp.tokenCoins.ToString());
    }

    /// <summary>
    /// GameObject.Find only returns active objects, so each named label must be active in the scene
    /// whenever a refresh runs.
    /// </summary>
    private static void SetLabelText(string objectName, string text)
    {
        GameObject labelObject = GameObject.Find(objectName);
        UILabel label = labelObject.GetComponent<UILabel>();
        label.text = text;
    }

    public static void RefreshItemList()
    {
    }
}
