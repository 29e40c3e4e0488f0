/*
 * Maps the pr_templete item table: display data in two languages, drop and sell flags, effect type
 * and value, soul cost, and shop pricing. Static helpers look a row up by id, change a field and
 * write it back through updateInstanceMy. The static extraSoulCost is added to every item's own
 * soulCost wherever the full cost is shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
[DBTableAttr("pr_templete")]
public class PropAttribute : DbObjectBase<PropAttribute>
{
    // ID
    [DBFieldAttr("id")]
    public int id;
    // 道具名
    [DBFieldAttr("name")]
    public string name = "prop";
    // en道具名
    [DBFieldAttr("name_en")]
    public string nameEn = "prop";
    // 显示顺序, 获得道具后在道具栏的显示顺序
    [DBFieldAttr("display_order")]
    public int displayOrder;
    // 普通状态图片名
    [DBFieldAttr("sprite_name")]
    public string spriteName;
    // 阴影状态图片名
    [DBFieldAttr("sprite_name_s")]
    public string spriteNameShade;
    // 音效SE名, 对应SEWAV->XXX
    [DBFieldAttr("sound")]
    public string sound;
    // 说明
    [DBFieldAttr("detail")]
    public string detail = "prop";

    [DBFieldAttr("detail_en")]
    public string detailEn = "prop";
	
	// 是否可丢弃
    [DBFieldAttr("can_drop")]
    public bool canDrop = true;
	
	// 是否可卖出
    [DBFieldAttr("can_sell")]
    public bool canSell = true;
	
	// 转换的生命值，当type为PropType.eIncLifeLimit时有效
    [DBFieldAttr("translate_hp")]
    public int transferHP = 10;
	
	// 转换的真气值，当type为PropType.eIncMpLimit时有效
    [DBFieldAttr("translate_mp")]
    public int transferMP = 2;
    
    // ef类型, 根据类型来处理不同的道具效果
    [DBFieldAttr("type")]
    public PropType type;
    // ef参数, 根据类型来处理不同的道具效果
    [DBFieldAttr("effect_val")]
    public float effectVal;
    // soul值
    [DBFieldAttr("soul_cost")]
    public int soulCost = 1;

    // 是否在掉落池内（仅在商店内有效）, 已展示过就不会再展示
    [DBFieldAttr("is_in_drop_pool")]
    public bool isInDropPool;
    // 是否为禁止展示
    [DBFieldAttr("is_default")]
    public bool isDefault;

    // 价格, 仅在商店内有效
    [DBFieldAttr("price")]
    public int price;
    // 基础价格, 仅在商店内有效
    [DBFieldAttr("base_price")]
    public int basePrice;
    // 解禁货币, 仅在商店内有效
    [DBFieldAttr("unlock_price")]
    public int unlockPrice;
    // 掉落权重
    [DBFieldAttr("drop_base")]
    public int dropBase;

    // 计数器
    [DBFieldAttr("destroy_counter")]
    public int destroyCounter;

    /// <summary>
    /// Returns false when no row has this id; otherwise it returns the result of the database
    /// write.
    /// </summary>
    public static bool UpdateProp(int propId, bool isInDropPool)
    {
        var prop = getClassWithId(propId);
        if (prop == null)
        {
            return false;
        }

        prop.isInDropPool = isInDropPool;
        return prop.updateInstanceMy();
    }
    

    //道具额外灵魂消耗
    public static int extraSoulCost = 0;

    public int GetFullCost() {
        return soulCost + extraSoulCost;
    }

    public string GetCost()
    {
        // The localized pattern for at_cost_soul gets the full cost, extra included, as its first
        // argument.
        return string.Format(Localization.Get("at_cost_soul"), GetFullCost());
    }

    public string GetUseCount()
    {
        return string.Format(Localization.Get("at_use_count"), destroyCounter);
    }

    public string GetDisplayDetailWithCostAndCount()
    {
        // The cost and use count follow the detail on a new line, inside a bracketed hex color tag
        // closed by [-].
        return detail + "\n[ffb30e]" + GetCost() + "," + GetUseCount() + "[-]";
    }

    #region 价格修正处理
    // 单件涨价
    public bool UpdatePrice()
    {
        // Raises the price by 10% and rounds up: 15 becomes 16.5 and then 17, while a price of 0
        // stays 0.
        price = Mathf.CeilToInt(price * 1.1f);
        return this.updateInstanceMy();
    }

    public void UpdatePrice(int p)
    {
        price = p;

        var coupList = new List<CoupleItem>();
        coupList.Add(new CoupleItem("price", price.ToString()));
        // Only the price column is sent in this update, and its result is not returned.
        this.updateInstanceMy(coupList);
    }

    // 通过ID更新Prop
    public static bool UpdatePriceById(int id)
    {
        var prop = getClassWithId(id);
        if (prop != null)
        {
            // A missing id gives false with no write.
            return prop.UpdatePrice();
        }

        return false;
    }

    // 复原价格
    public static void ResetAllPrice()
    {
        var list = getClassArray(false);
        foreach (PropAttribute prop in list)
        {
            // Each row's price goes back to its basePrice and is saved one row at a time.
            prop.price = prop.basePrice;
            prop.updateInstanceMy();
        }
    }
    #endregion
}
