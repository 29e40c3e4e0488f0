// The jobs that change the hero and what the player owns: backpack, equipment, shops, attribute
// points, rune stones, geniuses, gods, tattoo and the saves; each through its handler, on a run's
// hero as the dungeon scene holds it, with the shipped database.
using System.Linq;
using UnityEngine;
using Xunit;

public class EconomyTests
{
    // A run of the active hero on floor 1, started by the main scene's start button: the dungeon
    // scene holds the hero, its battle page and the backpack.
    static Hero StartRun()
    {
        UnityEngine.Random.seed = 1;
        Game.Start("main");
        GameData.IsForceShwoedTutorialScene = true;
        Game.Find<MainScene>("MainScene").OnStartBtnClick();
        Game.Wait(3);
        return Hero.GetInstance();
    }

    // A saved row, read back through the game's table classes.
    static UserHeroEquipAttribute EquipRow(EquipAttribute equip)
    {
        return DbObjectBase<UserHeroEquipAttribute>.getClassWithId(equip.userEquipId);
    }

    // The player's click and drag as NGUI gives them, in the frame where the button goes up.
    static void Click(Component c, int button = 0)
    {
        Input.QueueMouseButtonUp(button);
        Input.QueueMessage(c.gameObject, "OnClick", null);
        EngineLoop.Step();
    }

    static void Drag(Component from, Component to)
    {
        Input.QueueMessage(from.gameObject, "OnDrag", Vector2.one);
        Input.QueueMessage(to.gameObject, "OnDrop", from.gameObject);
        EngineLoop.Step();
    }

    [Fact]
    public void BackpackOpensAndCloses()
    {
        StartRun();
        HeadUI head = Game.Find<HeadUI>("head");
        head.OnBagButtonClick();
        Game.Wait(0.1f);
        Assert.True(BackpackInit.Instance.isOpen);
        Assert.True(BackpackInit.Instance.personalPanel.activeSelf);
        Assert.Equal("Short Sword", BackpackInit.Instance.equipSlotList[(int)EquipSlot.eMainHand].attr.name);
        head.OnBagButtonClick();
        Game.Wait(0.1f);
        Assert.False(BackpackInit.Instance.isOpen);
        Assert.False(BackpackInit.Instance.personalPanel.activeSelf);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void EquipByDragAndDrop()
    {
        Hero hero = StartRun();
        BackpackInit backpack = BackpackInit.Instance;
        backpack.Show(BackpackType.eBackpack);
        BackpackEquipSlot mainHand = backpack.equipSlotList[(int)EquipSlot.eMainHand];
        EquipAttribute sword = mainHand.attr;
        int damage = hero.CalcAtkRangeByEquipSlot(EquipSlot.eMainHand, true);

        Drag(mainHand, backpack.itemSlotList[0]);
        Assert.Null(hero.equipList[(int)EquipSlot.eMainHand]);
        Assert.Same(sword, hero.itemList[0]);
        Assert.True(hero.CalcAtkRangeByEquipSlot(EquipSlot.eMainHand, true) < damage);
        Assert.False(EquipRow(sword).isEquiped);

        Drag(backpack.itemSlotList[0], mainHand);
        Assert.Same(sword, hero.equipList[(int)EquipSlot.eMainHand]);
        Assert.Equal(damage, hero.CalcAtkRangeByEquipSlot(EquipSlot.eMainHand, true));
        Assert.True(EquipRow(sword).isEquiped);
        Assert.Equal(EquipSlot.eMainHand, EquipRow(sword).slot);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void EquipRefusesItemAboveRequirements()
    {
        Hero hero = StartRun();
        BackpackInit backpack = BackpackInit.Instance;
        backpack.Show(BackpackType.eBackpack);
        BackpackEquipSlot mainHand = backpack.equipSlotList[(int)EquipSlot.eMainHand];
        Drag(mainHand, backpack.itemSlotList[0]);
        EquipAttribute sword = hero.itemList[0] as EquipAttribute;
        sword.requiredStrength = 999;

        Drag(backpack.itemSlotList[0], mainHand);
        Assert.Null(hero.equipList[(int)EquipSlot.eMainHand]);
        Assert.Same(sword, hero.itemList[0]);
        Assert.False(EquipRow(sword).isEquiped);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void SwitchWeaponSet()
    {
        Hero hero = StartRun();
        EquipAttribute sword = hero.equipList[(int)EquipSlot.eMainHand] as EquipAttribute;
        int damage = hero.CalcAtkRangeByEquipSlot(EquipSlot.eMainHand, true);
        Game.Find<HeadUI>("head").OnSwitchButtonClick();
        Game.Wait(0.1f);
        Assert.True(hero.isUsingBackupEquip);
        Assert.Null(hero.equipList[(int)EquipSlot.eMainHand]);
        Assert.Same(sword, hero.backupEquipList[(int)EquipSlot.eMainHand]);
        Assert.False(sword.isPutOn);
        Assert.True(hero.CalcAtkRangeByEquipSlot(EquipSlot.eMainHand, true) < damage);
        Assert.True(DbObjectBase<UserHeroAttribute>.getClassWithId(hero.userHeroId).isUsingBackupWeapon);
        Assert.Empty(EngineLoop.exceptions);
    }

    // A shown button of the common tooltip or the backpack, by its name in the prefab.
    static void ClickButton(string name)
    {
        Click(GameObject.Find(name).transform);
    }

    // The sword taken off into the first bag slot (as EquipByDragAndDrop does).
    static BackpackItemSlot SwordInBag(BackpackType view)
    {
        BackpackInit backpack = BackpackInit.Instance;
        backpack.Show(BackpackType.eBackpack);
        Drag(backpack.equipSlotList[(int)EquipSlot.eMainHand], backpack.itemSlotList[0]);
        backpack.Close(true);
        backpack.Show(view);
        return backpack.itemSlotList[0];
    }

    [Fact]
    public void SellItemInShop()
    {
        Hero hero = StartRun();
        BackpackItemSlot slot = SwordInBag(BackpackType.eEquipShop);
        EquipAttribute sword = slot.attr;
        int gold = GameData.curUserProp.goldCoins;
        // A right click on an empty slot sells nothing.
        Click(BackpackInit.Instance.itemSlotList[1], 1);
        Click(slot);
        Assert.Equal(sword.GetPrice().ToString(), Game.Find<UILabel>("equipTip/firstObj/firstPrice").text);
        ClickButton("sellBtn");
        Assert.Null(hero.itemList[0]);
        Assert.Equal(gold + sword.GetPrice(), GameData.curUserProp.goldCoins);
        Assert.Equal(gold + sword.GetPrice(), DbObjectBase<UserPropertyAttribute>.getClassWithId(GameData.curUserProp.id).goldCoins);
        Assert.Null(EquipRow(sword));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void DestroyItemInAshBin()
    {
        Hero hero = StartRun();
        BackpackItemSlot slot = SwordInBag(BackpackType.eBackpack);
        EquipAttribute sword = slot.attr;
        int gold = GameData.curUserProp.goldCoins;
        Drag(slot, Game.Find<BackpackAshBin>("ashBin"));
        Assert.Null(hero.itemList[0]);
        Assert.Null(slot.attr);
        Assert.Equal(gold, GameData.curUserProp.goldCoins);
        Assert.Null(EquipRow(sword));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void BuyEquipmentInDungeonShop()
    {
        Hero hero = StartRun();
        BackpackEquipShopPanel shop = BackpackInit.Instance.equipShopPanel;
        Npc<ShopGrid>(npc => npc.type == ShopType.eEquipShop).OnLeftClick();
        // A ring has no buy button; the first other offer is bought.
        int i = shop.equipSlotList.FindIndex(s => s.attr.slot != EquipSlot.eRing);
        EquipAttribute offer = shop.equipSlotList[i].attr;
        Assert.Equal(offer.name, XmlWork.Convert2Obj<EquipAttribute>(PlayerPrefs.GetString("equip_shop_equip_" + i)).name);

        GameData.curUserProp.goldCoins = offer.GetSalePrice() - 1;
        Click(shop.equipSlotList[i]);
        // The tip shows the price that buying takes (all the gold, below).
        Assert.Equal(offer.GetSalePrice().ToString(), Game.Find<UILabel>("equipTip/secondObj/secondPrice").text);
        ClickButton("buyBtn");
        Assert.Null(hero.itemList[0]);

        GameData.curUserProp.goldCoins = offer.GetSalePrice();
        ClickButton("buyBtn");
        EquipAttribute bought = hero.itemList[0] as EquipAttribute;
        Assert.Equal(offer.name, bought.name);
        Assert.Equal(0, GameData.curUserProp.goldCoins);
        Assert.Equal(0, DbObjectBase<UserPropertyAttribute>.getClassWithId(GameData.curUserProp.id).goldCoins);
        Assert.Equal(offer.id, EquipRow(bought).equipId);
        Assert.Null(shop.equipSlotList[i].attr);
        Assert.Null(XmlWork.Convert2Obj<EquipAttribute>(PlayerPrefs.GetString("equip_shop_equip_" + i)));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void BuyPropAndRerollPropShop()
    {
        StartRun();
        BackpackPropShopPanel shop = BackpackInit.Instance.propShopPanel;
        Npc<ShopGrid>(npc => npc.type == ShopType.ePropShop).OnLeftClick();
        BackpackSalePropSlot offer = shop.saleList[0];
        PropType type = offer.propAttr.type;
        Assert.Equal(type.ToString(), PlayerPrefs.GetString("prop_shop_prop_0"));

        Click(offer);
        Assert.Equal(offer.propAttr.name, Game.Find<UILabel>("propShopPanel/detailObj/detailNameLabel").text);
        Assert.Equal(offer.propAttr.price.ToString(), Game.Find<UILabel>("propShopPanel/detailObj/detailPriceLabel").text);
        GameData.curUserProp.goldCoins = offer.propAttr.price - 1;
        shop.OnBuyPropClick();
        Assert.Equal(offer.propAttr.price - 1, GameData.curUserProp.goldCoins);
        Assert.Equal(Localization.Get("at_no_enough_money"), Game.Find<UILabel>("toast/label").text);
        Assert.DoesNotContain(PropUIManager.propPanelList, box => box != null && box.activeSelf);

        // The price held buys it; then the price rises.
        PropAttribute attr = offer.propAttr;
        int price = attr.price;
        GameData.curUserProp.goldCoins = price;
        shop.OnBuyPropClick();
        PropUI box0 = PropUIManager.propPanelList[0].GetComponent<PropUI>();
        Assert.True(box0.gameObject.activeSelf);
        Assert.Equal(type, box0.propType);
        Assert.Equal("eUnknow", PlayerPrefs.GetString("prop_shop_prop_0"));
        Assert.Equal(0, GameData.curUserProp.goldCoins);
        Assert.Equal(Mathf.CeilToInt(price * 1.1f), attr.price);

        GameData.curUserProp.goldCoins = 1000;
        shop.OnRefreshClick();
        Assert.Equal(800, DbObjectBase<UserPropertyAttribute>.getClassWithId(GameData.curUserProp.id).goldCoins);
        Assert.NotEqual("eUnknow", PlayerPrefs.GetString("prop_shop_prop_0"));
        Assert.Equal(shop.saleList[0].propAttr.type.ToString(), PlayerPrefs.GetString("prop_shop_prop_0"));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void SpendAttributePointsAndReset()
    {
        Hero hero = StartRun();
        hero.ChangeLevel();
        int points = hero.attrPoints;
        int strength = hero.baseAttr.strength;
        BackpackInit.Instance.Show(BackpackType.eBackpack);
        ClickButton("addPointBtn");
        ClickButton("pointModify/strength");
        ClickButton("doneButton");
        Assert.Equal(strength + 1, hero.baseAttr.strength);
        Assert.Equal(points - 1, hero.attrPoints);
        Assert.Equal(strength + 1, DbObjectBase<UserHeroAttribute>.getClassWithId(hero.userHeroId).strength);

        ClickButton("clearPointBtn");
        Assert.Equal(strength, hero.baseAttr.strength);
        Assert.Equal(points, hero.attrPoints);
        Assert.Equal(strength, DbObjectBase<UserHeroAttribute>.getClassWithId(hero.userHeroId).strength);
        Assert.Empty(EngineLoop.exceptions);
    }

    static UserStarsAttribute StarRow(SceneStarType type, SceneStarSubType subType)
    {
        return DbObjectBase<UserStarsAttribute>.get_ClassWithSelectCondition(new System.Collections.Generic.List<TripleItem>
        {
            new TripleItem("star_main_type", "=", type.ToString()), new TripleItem("star_sub_type", "=", subType.ToString())
        })[0];
    }

    // A floor object (a god's altar, the tattooist of a saved run) in the floor's first cell.
    static T OnFloor<T>() where T : GridBase
    {
        T grid = GameObject.CreateSceneRoot<T>();
        grid.transform.parent = GameObject.Find("battleLayer1").transform;
        return grid;
    }

    // The first NPC of kind T that fits, as the floors place them from the data: the hero goes down
    // until a floor holds one, whose cell is opened (the player closes the tips of first sights).
    static T Npc<T>(System.Func<T, bool> fits) where T : Component
    {
        for (int floor = 2; floor < 20; floor++)
        {
            MaskGrid cell = GridWork.GetAllMaskGrids().FirstOrDefault(m => m.bindType == MaskGridBindType.eNpc && m.bindObject.GetComponents<T>().Any(fits));
            if (cell != null)
            {
                cell.OnlyOpenGrid();
                Game.Wait(0.1f);
                while (GameObject.Find("battleItem/closeBtn") != null) ClickButton("battleItem/closeBtn");
                return cell.bindObject.GetComponents<T>()[0];
            }
            DiabloScene.StartRandomDungeon(floor);
            Game.Wait(3);
        }
        return null;
    }

    [Theory]
    [InlineData(AuxiliaryType.eLifeTemple)]
    [InlineData(AuxiliaryType.eManaTemple)]
    [InlineData(AuxiliaryType.eLukyTemple)]
    [InlineData(AuxiliaryType.eWealthTemple)]
    [InlineData(AuxiliaryType.eResistTemple)]
    [InlineData(AuxiliaryType.eAltar)]
    [InlineData(AuxiliaryType.eAtkRobot)]
    public void InstallRuneStoneInTemple(AuxiliaryType type)
    {
        Hero hero = StartRun();
        // The temple on a cell of the floor, as the floor lays its auxiliaries.
        TempleAuxiliaryBase temple = InteractivePool.GenerateAuxiliary(new Vector2(2, 2), type, true).GetComponent<TempleAuxiliaryBase>();
        CommonTooltipInstalRuneStone panel = CommonTooltip.Instance.instalRuneStone;
        Game.Wait(0.1f);
        // The temple's first appearance opened its tip; the player closes it.
        ClickButton("battleItem/closeBtn");
        BaseAttribute before = (BaseAttribute)hero.ExtAttr.DeepClone();
        float coinBonus = GameOverUI.coinBonus;

        // A stone of which none is left is not taken, dragged onto the install slot either.
        UserStarsAttribute.GetStarAttrByType(GameData.userStarsList, SceneStarType.eSilver, SceneStarSubType.eTypeII).starNums = 0;
        temple.OnLeftClick();
        Drag(Game.Find<CommonTooltipInstallRuneStoneButton>("instalRuneStone/silver2"), panel.installSlot);
        Assert.Null(panel.Select);
        // The install panel's button for gold stones of the first kind.
        Click(Game.Find<CommonTooltipInstallRuneStoneButton>("instalRuneStone/gold1"), 1);
        panel.OnConfirmClick();
        Assert.Equal(1, StarRow(SceneStarType.eGold, SceneStarSubType.eTypeI).starNums);
        switch (type)
        {
            case AuxiliaryType.eLifeTemple: Assert.Equal(before.hp + 30, hero.ExtAttr.hp); break;
            case AuxiliaryType.eManaTemple: Assert.Equal(before.magic + 3, hero.ExtAttr.magic); break;
            case AuxiliaryType.eLukyTemple: Assert.Equal(before.extAttr.mf + 60, hero.ExtAttr.extAttr.mf); break;
            case AuxiliaryType.eWealthTemple: Assert.Equal(coinBonus + 0.15f, GameOverUI.coinBonus, 3); break;
            case AuxiliaryType.eResistTemple: Assert.Equal(before.extAttr.resistRate + 0.15f, hero.ExtAttr.extAttr.resistRate, 3); break;
            case AuxiliaryType.eAtkRobot:
                // Each cell opened ends a round, in which the robot's thunder strikes a shown monster.
                for (int i = 0; i < 40 && !GameData.GetAllMonsters().Any(m => m.curState.hp < m.attrHpMax); i++)
                {
                    GameData.maskGridList.First(m => m.gameObject.activeSelf && m.gridState == GridState.eUnblock).OnLeftClick();
                    Game.Wait(1);
                }
                Assert.Contains(GameData.GetAllMonsters(), m => m.curState.hp < m.attrHpMax);
                break;
            default:
                // The altar brings a dead hero back to life on this floor.
                hero.state = ActorState.eDied;
                Game.Wait(0.1f);
                Assert.Equal(ActorState.eAlive, hero.state);
                Assert.Equal(hero.attrHpMax, hero.hp);
                break;
        }
        Assert.Empty(EngineLoop.exceptions);
    }

    // The dungeon altar of a god: its stone on the floor, as the floor lays it.
    static GodGrid GodStone(GodType type)
    {
        GodGrid grid = OnFloor<GodGrid>();
        grid.god = GameData.godMap[type];
        Game.Wait(0.1f);
        return grid;
    }

    [Fact]
    public void WorshipGodAtAltarAndLeaveHim()
    {
        Hero hero = StartRun();
        GodStone(GodType.eGodOfRock).OnLeftClick();
        CommonTooltip.Instance.selectBox.OnBelieveBtnClick();
        Assert.Same(GameData.godMap[GodType.eGodOfRock], GodAttribute.curGod);
        Assert.IsType<RockBuffAffix>(Assert.Single(hero.godBuffSkillList));
        Assert.Equal(GodType.eGodOfRock, GameData.GetOriginGodType());

        // A second god: the first one betrays the hero, whose debuff then applies.
        int takeDmg = hero.takeDmgAllDebuff;
        GodStone(GodType.eGodOfContract).OnLeftClick();
        CommonTooltip.Instance.selectBox.OnBelieveBtnClick();
        Assert.Same(GameData.godMap[GodType.eGodOfContract], GodAttribute.curGod);
        Assert.True(GameData.godMap[GodType.eGodOfRock].isBetrayal);
        Assert.IsType<RockDebuffAffix>(Assert.Single(hero.godDebuffSkillList));
        Assert.Equal(takeDmg + 1, hero.takeDmgAllDebuff);

        Npc<CleanerNpc>(npc => true).OnLeftClick();
        Assert.Null(GodAttribute.curGod);
        Assert.Empty(hero.godBuffSkillList);
        Assert.Equal(GodType.eUnkonw, GameData.GetOriginGodType());
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void TattooLearnsGodSkillForRuneStones()
    {
        Hero hero = StartRun();
        GodStone(GodType.eGodOfRock).OnLeftClick();
        CommonTooltip.Instance.selectBox.OnBelieveBtnClick();
        Npc<Tattooist>(npc => true).OnLeftClick();
        Assert.True(BackpackInit.Instance.tatooPanel.gameObject.activeSelf);
        int copper = StarRow(SceneStarType.eCopper, SceneStarSubType.eTypeI).starNums;

        BackpackInit.Instance.tatooPanel.OnUpgradeBtnClick();
        Assert.IsType<ResistAllAffix>(Assert.Single(hero.godLearnedSkillList));
        Assert.Equal(copper - 1, StarRow(SceneStarType.eCopper, SceneStarSubType.eTypeI).starNums);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void ForgeRuneStones()
    {
        StartRun();
        BackpackInit backpack = BackpackInit.Instance;
        BackpackFuranceRuneStonePanel furnace = backpack.runeStonePanel;
        // The hero holds three copper stones of the first kind.
        GameData.userStarsList.Find(s => s.mainType == SceneStarType.eCopper && s.subType == SceneStarSubType.eTypeI).starNums = 3;
        Npc<ShopGrid>(npc => npc.type == ShopType.eRuneStoneFurnace).OnLeftClick();
        // The forge's copper stones of that kind go into its three places.
        RuneStoneInBackpack copper = Game.Find<RuneStoneInBackpack>("runeStonePanel/copper1");
        foreach (BackpackFuranceRuneStoneSlot place in furnace.runeStones)
        {
            Drag(copper, place);
        }
        int gold = GameData.curUserProp.goldCoins;
        int silver = GameData.userStarsList.Where(s => s.mainType == SceneStarType.eSilver).Sum(s => s.starNums);

        furnace.OnFuranceNewRuneButtonClick();
        Assert.Equal(0, StarRow(SceneStarType.eCopper, SceneStarSubType.eTypeI).starNums);
        Assert.Equal(silver + 1, DbObjectBase<UserStarsAttribute>.getClassArray().Where(s => s.mainType == SceneStarType.eSilver).Sum(s => s.starNums));
        Assert.Equal(gold - 100, DbObjectBase<UserPropertyAttribute>.getClassWithId(GameData.curUserProp.id).goldCoins);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void MeltEquipmentInFurnace()
    {
        Hero hero = StartRun();
        // The furnace's gate on the first floor that lays it (the floor's adjustment eases a floor
        // that outranks the hero), its cell opened.
        BattleSceneCommonButtons gate = Npc<BattleSceneCommonButtons>(b => b.clickMethodName == "OnFurnaceGateClick");
        BackpackInit backpack = BackpackInit.Instance;
        backpack.Show(BackpackType.eBackpack);
        Drag(backpack.equipSlotList[(int)EquipSlot.eMainHand], backpack.itemSlotList[0]);
        Drag(backpack.equipSlotList[(int)EquipSlot.eChest], backpack.itemSlotList[1]);
        // A third piece, picked up as a drop is: the furnace melts three.
        EquipAttribute axe = EquipBaseAttribute.GetEquipAttributeById(5);
        axe.userEquipId = EquipDatabase.AddItem(hero.userHeroId, axe);
        hero.AddEquipmentToBackpack(axe);
        EquipAttribute sword = hero.itemList[0] as EquipAttribute, coat = hero.itemList[1] as EquipAttribute;
        backpack.Close(true);
        Click(gate);
        // A right click on an empty furnace slot gives nothing back.
        Click(backpack.furnaceEquipPanel.slotList[0], 1);
        for (int i = 0; i < 3; i++) Click(backpack.itemSlotList[i], 1);
        ClickButton("addTokenBtn");
        int tokens = GameData.curUserProp.tokenCoins;

        ClickButton("furnaceEquipPanel/furanceBtn");
        Assert.Null(hero.itemList[0]);
        Assert.Null(hero.itemList[1]);
        Assert.Null(EquipRow(sword));
        Assert.Null(EquipRow(coat));
        Assert.Null(EquipRow(axe));
        Assert.NotNull(backpack.furnaceEquipPanel.furancedProp);
        Assert.Equal(tokens - 1, GameData.curUserProp.tokenCoins);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void SaveRunAndLoadItBack()
    {
        Hero hero = StartRun();
        DiabloScene.StartRandomDungeon(2);
        Game.Wait(3);
        hero = Hero.GetInstance();
        hero.ChangeGoldCoins(40);
        int gold = GameData.curUserProp.goldCoins;
        BackpackInit backpack = BackpackInit.Instance;
        backpack.Show(BackpackType.eBackpack);
        Drag(backpack.equipSlotList[(int)EquipSlot.eMainHand], backpack.itemSlotList[0]);
        backpack.Close(true);
        hero.AddExp(7);
        int exp = hero.exp;
        PropUIManager.SetPropPanel(GameData.propMap[PropType.eHammer], 2);
        GodStone(GodType.eGodOfRock).OnLeftClick();
        CommonTooltip.Instance.selectBox.OnBelieveBtnClick();
        OnFloor<Tattooist>().OnLeftClick();
        BackpackInit.Instance.tatooPanel.OnUpgradeBtnClick();

        // The player quits the program on the floor: the run is saved.
        EngineLoop.Quit();
        Assert.Equal(1, PlayerPrefs.GetInt("GamePause", 0));

        // The next start: main's start takes up the saved run on its floor.
        Game.Restart();
        Game.Find<MainScene>("MainScene").OnStartBtnClick();
        Game.Wait(3);
        Assert.Equal("diablo", Application.loadedLevelName);
        hero = Hero.GetInstance();
        Assert.Equal(2, GameData.GetCurrentTask());
        Assert.Equal(gold, GameData.curUserProp.goldCoins);
        Assert.Null(hero.equipList[(int)EquipSlot.eMainHand]);
        Assert.Equal("Short Sword", ((EquipAttribute)hero.itemList[0]).name);
        Assert.Equal("Leather Coat", ((EquipAttribute)hero.equipList[(int)EquipSlot.eChest]).name);
        Assert.Equal(exp, hero.exp);
        Assert.Equal(PropType.eHammer, PropUIManager.propPanelList[0].GetComponent<PropUI>().propType);
        Assert.Same(GameData.godMap[GodType.eGodOfRock], GodAttribute.curGod);
        Assert.IsType<ResistAllAffix>(Assert.Single(hero.godLearnedSkillList));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void DeathSavesLastingDataAndEndsRun()
    {
        Hero hero = StartRun();
        hero.ChangeGoldCoins(40);
        int gold = GameData.curUserProp.goldCoins;
        hero.SaveCurrentData();
        // With no token coins to revive, the hero's death goes to game over.
        GameData.curUserProp.tokenCoins = 0;
        hero.state = ActorState.eDied;
        Game.Wait(0.5f);
        Assert.True(CommonTooltip.Instance.gameOver.gameObject.activeInHierarchy);
        Assert.Equal(0, PlayerPrefs.GetInt("GamePause", 1));
        Assert.Equal("", PlayerPrefs.GetString("HeroStash"));
        Assert.Equal(0, UserPlayInfoAttribute.GetUserPlayInfoByUserId(GameData.uuid).curLvl);
        Assert.Equal(gold, DbObjectBase<UserPropertyAttribute>.getClassWithId(GameData.curUserProp.id).goldCoins);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void LearnGeniusForStarsAndReset()
    {
        StartRun();
        // The first attack genius as the data ships it; it costs stars of the player's own.
        GeniusAttribute genius = (GeniusAttribute)GameData.geniusDictionary[GeniusSubType.eAtkLvl_1];
        UserStarsAttribute stars = genius.requireStarList[0];
        int left = stars.starNums - genius.requireStarNumList[0];

        // The bag's genius button opens the genius panel; its tree button, then its learn button.
        HeadUI.BagHotKey();
        Click(Game.Find<BackpackButtons>("geniusBtn"));
        Click(Game.Find<GeniusButton>("eAtkLvl_1"));
        Click(Game.Find<GeniusPanelButtons>("currentLearnBtn"));
        Assert.True(genius.isLearned);
        Assert.Equal(left, StarRow(stars.mainType, stars.subType).starNums);
        Assert.Equal("X " + left, Game.Find<RuneStoneInGeniusPanel>(stars.mainType + "_" + stars.subType).numberLabel.text);
        // The next level costs more stars than are left: its learn button is disabled and takes no click.
        Click(Game.Find<GeniusButton>("eAtkLvl_2"));
        Click(Game.Find<GeniusPanelButtons>("currentLearnBtn"));
        Assert.False(((GeniusAttribute)GameData.geniusDictionary[GeniusSubType.eAtkLvl_2]).isLearned);
        Assert.Equal(left, StarRow(stars.mainType, stars.subType).starNums);
        Assert.Equal(1, DbManager.GetInstance().GetRowCount("user_genius"));

        // After a restart, the next run's hero has the genius at work.
        Game.Restart();
        Game.Find<MainScene>("MainScene").OnStartBtnClick();
        Game.Wait(3);
        Hero hero = Hero.GetInstance();
        Assert.Equal(genius.id, ((GeniusAttribute)Assert.Single(hero.geniusList)).id);
        Assert.IsType<CriticalAffix>(Assert.Single(hero.geniusAffixSkillList));

        // The main scene's genius panel (its reset button shows there) refunds the stars.
        Loading.QuitAll();
        Loading.GotoMainScene();
        Game.Wait(3);
        GameObject.CreateSceneRoot<GeniusPanelInit>().resetButtonObj.AddComponent<GeniusPanelButtons>().OnResetBtnClick();
        Assert.False(((GeniusAttribute)GameData.geniusDictionary[genius.subType]).isLearned);
        Assert.Equal(left + genius.requireStarNumList[0], StarRow(stars.mainType, stars.subType).starNums);
        Assert.Equal(0, DbManager.GetInstance().GetRowCount("user_genius"));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void BuySkillInSkillShop()
    {
        Hero hero = StartRun();
        // Level 3 opens the second slot of the skill bar.
        hero.ChangeLevel();
        hero.ChangeLevel();
        BackpackSkillShopPanel shop = BackpackInit.Instance.skillShop;
        Npc<ShopGrid>(npc => npc.type == ShopType.eSkillShop).OnLeftClick();
        HeroSkillAttribute offer = shop.saleList[0].Attr;
        // The data's two learnable skills are both offered; the third slot is hidden.
        Assert.True(shop.saleList[1].gameObject.activeSelf);
        Assert.NotEqual(offer.skillType, shop.saleList[1].Attr.skillType);
        Assert.False(shop.saleList[2].gameObject.activeSelf);
        ClickButton("skillSlot0");
        Assert.Equal(offer.learnCost.ToString(), Game.Find<UILabel>("skillShop/detailObj/priceLabel").text);
        GameData.curUserProp.goldCoins = offer.learnCost - 1;
        shop.OnBuyPropClick();
        Assert.False(SkillUI.IsMatchThisSkillUI(offer.skillType));

        GameData.curUserProp.goldCoins = offer.learnCost;
        shop.OnBuyPropClick();
        Assert.True(SkillUI.IsMatchThisSkillUI(offer.skillType));
        Assert.Equal(0, DbObjectBase<UserPropertyAttribute>.getClassWithId(GameData.curUserProp.id).goldCoins);
        Assert.Null(shop.saleList[0].Attr);
        Assert.Empty(EngineLoop.exceptions);
    }
}
