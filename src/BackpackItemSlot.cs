/*
 * Runs one backpack inventory cell: it draws the cell from its equipment attribute, settles what
 * happens when another cell is dropped onto it, and handles clicks and tooltips. The cell's
 * itemPosition indexes both the hero's itemList and backpack.itemSlotList. Positions at or beyond
 * GameMacro.BackpackUnLockSlotCount count as locked: they show a lock and ignore drops, right
 * clicks and tooltips. Replace keeps the visible attr of the cells and the hero's itemList in
 * step. For drops from a worn-equipment cell it also clears equipList, and for drops from a
 * furnace cell it resets that slot's originPosition and recalculates the furnace rate.
 */
using UnityEngine;

/// <summary>
/// 背包物品格子
/// </summary>
public class BackpackItemSlot : BackpackSlot
{
    //物品的位置
    public int itemPosition;

    /// <summary>
    /// ShowTooltip shows this while the tooltip is open and hides it when the tooltip closes.
    /// </summary>
    public UISprite selectedBg;

    /// <summary>
    /// This is optional: each use checks it for null, so a cell without a lock sprite still works.
    /// </summary>
    public UISprite lockSprite;

    /// <summary>
    /// A null or empty bgSpriteName falls back to slotBgName[0]. That name is used for
    /// normal-quality items, empty cells and locked cells, while magic, rare and unique items take
    /// slotBgName[1] to [3]. For example, an eRare item in an unlocked cell gets slotBgName[2]
    /// whatever bgSpriteName is.
    /// </summary>
    public override void RefreshSlotByEquipAttr(bool isOpacity, string bgSpriteName = null) {
        string bgSprintTmp;
        if (string.IsNullOrEmpty(bgSpriteName)) {
            bgSprintTmp = slotBgName[0];
        } else {
            bgSprintTmp = bgSpriteName;
        }
        var bgsp = bgSprintTmp;

        Hero hero = Hero.GetInstance();

        //已经解锁的格子
        if (itemPosition < GameMacro.BackpackUnLockSlotCount) {
            //把锁头图标删除
            if (lockSprite != null) {
                lockSprite.gameObject.SetActive(false);
            }
            
            //属性存在
            if (IsEquipExist(attr)) {
                // The disable overlay marks items whose requirements the hero does not meet. Every
                // other branch resets it, so a reused cell never keeps a stale overlay.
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
                    // Qualities outside the four listed leave the background sprite as it was.
                    default:
                        break;
                }

                //设置透明度
                isInOpacity = isOpacity;
                //其他界面激活为灰色
                if (isOpacity) {
                    // Despite the wording, true gives full alpha and false gives half. isInOpacity
                    // is only updated when an item is present, and Replace reads it to decide
                    // whether this cell's item may move.
                    SetAlpha(1f);
                } else {
                    SetAlpha(.5f);
                }
            }

            //属性不存在
            //不显示icon
            else {
                icon.gameObject.SetActive(false);

                background.spriteName = bgsp;

                disableSprite.gameObject.SetActive(false);
            }
        }
        //未解锁的格子
        else {
            //添加锁头图标
            if (lockSprite != null) {
                lockSprite.gameObject.SetActive(true);
            }

            //不显示icon、显示加号背景
            icon.gameObject.SetActive(false);
            background.spriteName = bgsp;
            disableSprite.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Settles a drop of item onto this cell. It returns null when the move is completed, item when
    /// the drop is refused or changes nothing, and this when an empty drop lands on a filled, fully
    /// opaque cell. The checks compare exact runtime types, so subclasses of the listed slot types
    /// fall through to the final return item.
    /// </summary>
    public override BackpackSlot Replace(BackpackSlot item) {
        //拿到主角属性
        Hero heroAttr = Hero.GetInstance();

        //锁头格子不作处理
        if (itemPosition >= GameMacro.BackpackUnLockSlotCount) {
            // Locked cells refuse every drop by handing the item straight back.
            return item;
        }

        //拿到格子为空的情况
        if (item == null) {
            //如果当前格子有东西,并且当前格子是激活状态
            if (IsEquipExist(attr) && isInOpacity) {
                // A filled cell at full alpha is dimmed and returned. An empty or already dimmed
                // cell returns item, which is null here.
                RefreshSlotByEquipAttr(false);

                return this;
            }

            return item;
        }

        //拿到自己的情况
        if (item.Equals(this)) {
            // Dropping a cell on itself restores full alpha and ends the move with null.
            item.RefreshSlotByEquipAttr(true);
            return null;
        }

        //替换的对像是背包装备格
        if (item.GetType() == typeof(BackpackItemSlot)) {
            //如果当前格子有东西
            if (IsEquipExist(attr)) {
                //判断格子是否激活
                if (!isInOpacity) {
                    // A dimmed target refuses the swap.
                    return item;
                }

                //装备交换
                EquipAttribute tempAttr = item.attr;
                item.attr = attr;
                item.RefreshSlotByEquipAttr(true);
                attr = tempAttr;
                RefreshSlotByEquipAttr(true);

                ////数据交换
                int temp = (item as BackpackItemSlot).itemPosition;
                EquipAttribute a = heroAttr.itemList[temp] as EquipAttribute;
                EquipAttribute b = heroAttr.itemList[itemPosition] as EquipAttribute;
                heroAttr.itemList[temp] = b;
                heroAttr.itemList[itemPosition] = a;

                return item;
            }

            //装配自己
            else {
                //把替换的对像图标复制给自己
                attr = item.attr;
                RefreshSlotByEquipAttr(true);

                //删掉替换的对像
                item.attr = null;
                item.RefreshSlotByEquipAttr(true);

                //交换物品的位置
                int temp = (item as BackpackItemSlot).itemPosition;
                // The move into an empty cell copies the source entry here and leaves
                // itemList[source] null, so the item sits in exactly one entry.
                heroAttr.itemList[itemPosition] = heroAttr.itemList[temp];
                heroAttr.itemList[temp] = null;

                return null;
            }
        }

        //替换的对像是角色装备格
        if (item.GetType() == typeof(BackpackEquipSlot)) {
            //目标背包格子是否有道具
            if (IsEquipExist(attr)) {
                //找到背包里的第一个空位置
                int emptyPosition = FindEmptyItemPositionByHero(heroAttr);

                //替换装备数据
                if (emptyPosition >= 0) {
                    // When this cell is occupied, the unequipped item goes to the cell whose index
                    // FindEmptyItemPositionByHero returns. A negative index refuses the drop and
                    // hands item back.
                    BackpackItemSlot newSlot = (backpack).itemSlotList[emptyPosition];
                    newSlot.attr = item.attr;
                    item.attr = null;

                    //替换头像等信息
                    item.RefreshSlotByEquipAttr(true);
                    // The worn slot is cleared in equipList by its slotType index before GetOff
                    // runs. The item is then stored in itemList and recorded through EquipDatabase
                    // with false and EquipSlot.eUnknow.
                    heroAttr.equipList[(int)(item as BackpackEquipSlot).slotType] = null;
                    newSlot.attr.GetOff(true);

                    //保存数据
                    heroAttr.itemList[emptyPosition] = newSlot.attr;
                    EquipDatabase.SetEquipState(newSlot.attr.userEquipId, false, heroAttr.isUsingBackupEquip, EquipSlot.eUnknow);

                    //因为到新格子必须重算物品
                    backpack.RefreshAll();

                    return null;
                }
                //找不到位置无效。直接显示自己
                return item;
            }

            //直接替换装备
            attr = item.attr;
            // When this cell is empty, the worn item lands here directly, following the same order
            // as above: clear, GetOff, store, record.
            item.attr = null;
            item.RefreshSlotByEquipAttr(true);

            //角色装备格重算装备
            BackpackEquipSlot equip = item as BackpackEquipSlot;
            heroAttr.equipList[(int)equip.slotType] = null;
            attr.GetOff(true);

            //保存数据
            heroAttr.itemList[itemPosition] = attr;
            EquipDatabase.SetEquipState(attr.userEquipId, false, heroAttr.isUsingBackupEquip, EquipSlot.eUnknow);

            //因为到新格子必须重算物品
            backpack.RefreshAll();

            return null;
        }

        //替换的对像是熔炉装备格
        if (item.GetType() == typeof(BackpackFuranceSlot)) {
            //背包格有装备
            if (IsEquipExist(heroAttr.itemList[itemPosition] as EquipAttribute)) {
                // This branch runs when this cell's itemList entry is filled. A furnace slot's
                // originPosition names the backpack cell its item came from, and it is reset to -1
                // once that link is dropped.
                BackpackFuranceSlot target = item as BackpackFuranceSlot;
                //不是把装备从背包格拖到上面的情况
                if (itemPosition != target.originPosition) {
                    //找空背包格
                    int emptyPosition = FindEmptyItemPositionByHero(heroAttr);
                    // When the drop lands on a different filled cell, the item moves in itemList
                    // from its origin cell to the free cell, the origin cell is emptied and the
                    // furnace slot is cleared.
                    if (emptyPosition >= 0) {
                        //替换新格子装备
                        BackpackItemSlot newSlot = (backpack).itemSlotList[emptyPosition];
                        newSlot.attr = item.attr;
                        item.attr = null;

                        //替换旧格子的装备
                        BackpackItemSlot oldSlot = (backpack).itemSlotList[target.originPosition];
                        heroAttr.itemList[emptyPosition] = heroAttr.itemList[target.originPosition];
                        heroAttr.itemList[target.originPosition] = null;
                        target.originPosition = -1;
                        oldSlot.attr = null;
                        oldSlot.RefreshSlotByEquipAttr(true);

                        newSlot.RefreshSlotByEquipAttr(true);
                        item.RefreshSlotByEquipAttr(true);

                        // The furnace rate is recalculated after every change to the furnace
                        // contents in this method.
                        backpack.furnaceEquipPanel.CalculateFuranceRate();

                        return null;
                    }

                    return item;
                }

                //装备拖回原来的格子
                target.originPosition = -1;
                // When the item is dropped back on its origin cell, the backpack entry was never
                // removed, so only the furnace slot is emptied and both cells are redrawn.
                target.attr = null;

                target.RefreshSlotByEquipAttr(true);
                this.RefreshSlotByEquipAttr(true);

                backpack.furnaceEquipPanel.CalculateFuranceRate();

                return null;
            }

            //不存在装备
            attr = item.attr;
            // When this cell is empty, the item moves from its origin cell to this one in both
            // itemList and the cell attrs.
            item.attr = null;

            BackpackFuranceSlot furanceSlot = item as BackpackFuranceSlot;

            //替换旧格子的装备
            BackpackItemSlot oldBackpackSlot = (backpack).itemSlotList[furanceSlot.originPosition];
            heroAttr.itemList[itemPosition] = heroAttr.itemList[furanceSlot.originPosition];
            heroAttr.itemList[furanceSlot.originPosition] = null;
            furanceSlot.originPosition = -1;
            oldBackpackSlot.attr = null;
            oldBackpackSlot.RefreshSlotByEquipAttr(true);

            this.RefreshSlotByEquipAttr(true);
            item.RefreshSlotByEquipAttr(true);

            backpack.furnaceEquipPanel.CalculateFuranceRate();

            return null;
        }

        // Any other slot type is refused.
        return item;
    }

    /// <summary>
    /// 显示装备详细信息
    /// </summary>
    /// <param name="show">If set to <c>true</c> show.</param>
    public override void ShowTooltip(bool show) {
        // Locked or empty cells return at once, even when show is false, so they never hide an
        // open tooltip.
        Hero hero = Hero.GetInstance();
        //若为空，则直接退出
        if (!IsEquipExist(attr) || itemPosition >= GameMacro.BackpackUnLockSlotCount) {
            return;
        }

        //选中状态（显示横线、弹出tip）
        if (show) {
            selectedBg.gameObject.SetActive(true);

            //是否显示主副手装备对比
            if (backpack.type == BackpackType.eBackpack) {
                // In the plain backpack view, the item is compared with whatever the hero wears in
                // the matching slot. Dual-wield items are compared with the main hand through
                // ChangeSlotType.
                EquipAttribute fitEquip = hero.equipList[(int)(ChangeSlotType(attr.slot))] as EquipAttribute;
                if (fitEquip != null) {
                    BackpackInit.Instance.ShowEquipTip(true, attr, fitEquip);
                } else {
                    BackpackInit.Instance.ShowEquipTip(true, attr);
                }
            } else {
                BackpackInit.Instance.ShowEquipTip(true, attr);
            }
        }
        //未选中状态（不显示横线、关闭tip）
        else {
            selectedBg.gameObject.SetActive(false);
            BackpackInit.Instance.ShowEquipTip(false);
        }
    }

    public override void OnLeftButtonClick() {
        //显示tip
        this.ShowTooltip(true);
    }

    /// <summary>
    /// Right click acts by panel type: nothing happens in the plain backpack, the item is sold in
    /// the equipment or prop shop, and in the furnace view the item goes into the first empty
    /// furnace slot.
    /// </summary>
    public override void OnRightButtonClick() {
        //已经解锁的才需要处理点击事件
        Hero hero = Hero.GetInstance();

        if (itemPosition >= GameMacro.BackpackUnLockSlotCount) {
            return;
        }

        //背包界面不处理
        if (backpack.type == BackpackType.eBackpack) {
            return;
        }
        //商店界面
        else if (backpack.type == BackpackType.eEquipShop || backpack.type == BackpackType.ePropShop) {
            if (!IsEquipExist(attr)) {
                return;
            }
            // The hero is credited attr.GetPrice() before the itemList entry is cleared. attr goes
            // to EquipDatabase.EquipItems while still set and is cleared only afterwards.
            hero.ChangeGoldCoins(attr.GetPrice());
            hero.itemList[itemPosition] = null;
            EquipDatabase.EquipItems(hero, attr);
            GameData.curUserProp.updateInstanceMy();
            attr = null;
            RefreshSlotByEquipAttr(true);

            backpack.RefreshAttrbuite();

            Singleton2Mono<AudioManager>.GetInstance().PlayMoneySold();
        } else if (backpack.type == BackpackType.eFurnaceEquip) {//拖到熔炉界面
            //如果熔炉没有道具则插进去
            //该道具已经存在&如果该道具已经存在在熔炉界面 
            if (backpack.furnaceEquipPanel.ContainsItem(attr)) {
                // An item already placed in the furnace is not added a second time.
                return;
            }
            for (int i = 0; i < backpack.furnaceEquipPanel.slotList.Count; i++) {
                BackpackFuranceSlot slot = backpack.furnaceEquipPanel.slotList[i];
                if (!IsEquipExist(slot.attr)) {
                    // The backpack cell keeps its item, and the furnace slot only records
                    // originPosition so that a later drop can find the source cell. If no furnace
                    // slot is empty, nothing changes.
                    slot.originPosition = this.itemPosition;
                    slot.attr = attr;
                    slot.RefreshSlotByEquipAttr(true);
                    this.RefreshSlotByEquipAttr(true);
                    backpack.furnaceEquipPanel.CalculateFuranceRate();
                    break;
                }
            }
        }

    }

    /// <summary>
    /// 将主副手装备类型转化成主手装备，以便函数的调用判断
    /// </summary>
    /// <returns>The slot type.</returns>
    /// <param name="type">Attr type.</param>
    public static EquipSlot ChangeSlotType(EquipSlot type) {
        // eDualWield maps to eMainHand, and every other value is returned unchanged.
        if (type == EquipSlot.eDualWield) {
            return EquipSlot.eMainHand;
        }

        return type;
    }
}
