/*
 * Row of the shop_item table. Each DBFieldAttr maps a column to a field, and spriteName and
 * effectVal read the columns "sprite_name" and "effect_value". propType has no column attribute.
 */
using UnityEngine;
using System;

[Serializable]
[DBTableAttr("shop_item")]
public class ShopItemAttribute : DbObjectBase<ShopItemAttribute> {
    [DBFieldAttr( "id" )]
    public int id;

    [DBFieldAttr( "type" )]
    public ShopItemType type;

    [DBFieldAttr( "price" )]
    public int price;

    [DBFieldAttr( "name" )]
    public string name;

    [DBFieldAttr( "nameEn" )]
    public string nameEn;

    [DBFieldAttr( "detail" )]
    public string detail;

    [DBFieldAttr( "detailEn" )]
    public string detailEn;

    [DBFieldAttr("sprite_name")]
    public string spriteName;

    [DBFieldAttr("effect_value")]
    public float effectVal;

    //以下字段只在玩家购买道具的时候使用
    public PropType propType;
}
