// The jobs of a floor besides its core: traps, auxiliaries, terrain, hints and the tombstone,
// story events, side areas, the dungeon reward, the magic bottle, the hero status, death and
// revive, the tutorial, and pause. Each test builds what its job needs as the scene holds it,
// calls the job's handler and runs frames.
using System;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

public class DungeonSideTests
{
    // Floor 1 of the diablo scene with its hero.
    static Hero Dungeon()
    {
        Game.Start("diablo");
        Game.Wait(0.5f);
        return Hero.GetInstance();
    }

    // An auxiliary of the floor, opened on its cell. The first sight of its kind opens its tip,
    // which the player closes.
    static T Auxiliary<T>(AuxiliaryType type) where T : AuxiliaryBase
    {
        GameObject obj = InteractivePool.GenerateAuxiliary(new Vector2(2, 2), type, true);
        Game.Wait(0.1f);
        Assert.Equal(GameData.auxMap[type].name, Game.Find<UILabel>("battleItem/nameLabel").text);
        Assert.Equal(GameData.auxMap[type].detail, Game.Find<UILabel>("battleItem/detailLabel").text);
        GameObject.Find("battleItem/closeBtn").SendMessage("OnClick");
        return obj.GetComponent<T>();
    }

    // The auxiliaries' prefab with the script of kind T, as it holds it.
    static T AuxiliaryPrefab<T>() where T : Component
    {
        return ((GameObject)Resources.Load(GameData.GetBattlePath("auxiliary"), typeof(GameObject))).GetComponent<T>();
    }

    // The sprite sheets of a flip-book animation as the prefab holds them.
    static void Sheets(MutiSpriteAnimation ani)
    {
        ani.frameSpriteNames1.Add("sheet_1");
        ani.frameSpriteNames2.Add("sheet_2");
    }

    [Fact]
    public void TrapsHurtTheHero()
    {
        // A floor that lays no trap around the bomb, whose blast opens the cells around it.
        UnityEngine.Random.seed = 1;
        Hero hero = Dungeon();
        int life = hero.curState.hp + hero.curArmor;
        InteractivePool.GenerateTrap(new Vector2(1, 1), TrapType.eSpikeTrap, true);
        InteractivePool.GenerateTrap(new Vector2(1, 2), TrapType.eVenomTrap, true);
        InteractivePool.GenerateTrap(new Vector2(1, 3), TrapType.eBombTrap, true);
        Game.Wait(0.5f);
        // Armour takes the hits first, then HP: 2 to 5, 2 and 2.
        Assert.True(hero.curState.hp + hero.curArmor <= life - 6);
        Assert.Contains(new Vector2(0, 3), GameData.openedGridList);
        InteractivePool.GenerateTrap(new Vector2(1, 4), TrapType.eAcidTrap, true);
        InteractivePool.GenerateTrap(new Vector2(1, 5), TrapType.eGhostTrap, true);
        int etch = EtchAffix.etchVal, curse = CurseAffix.curseVal;
        Game.Wait(0.5f);
        Assert.Equal(etch + 2, EtchAffix.etchVal);
        Assert.Equal(curse - 2, CurseAffix.curseVal);
        Assert.Equal(5, DataStatistics.data.trapCounts);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void ArmorMenderRepairsTheArmor()
    {
        Hero hero = Dungeon();
        ArmorMender mender = Auxiliary<ArmorMender>(AuxiliaryType.eArmorMender);
        hero.curArmor = 0;
        mender.OnLeftClick();
        Game.Wait(0.1f);
        Assert.Equal(hero.maxArmor, hero.curArmor);
        Assert.Equal(1, DataStatistics.data.usedAuxiliaries);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void CurseAndEtchCleanersLiftTheirSpells()
    {
        Hero hero = Dungeon();
        InteractivePool.GenerateTrap(new Vector2(1, 4), TrapType.eAcidTrap, true);
        InteractivePool.GenerateTrap(new Vector2(1, 5), TrapType.eGhostTrap, true);
        Game.Wait(0.2f);
        Auxiliary<CurseCleaner>(AuxiliaryType.eCurseCleaner).OnLeftClick();
        Assert.Equal(0, CurseAffix.curseVal);
        Sheets(AuxiliaryPrefab<EtchCleaner>().spriteAni);
        Auxiliary<EtchCleaner>(AuxiliaryType.eEtchCleaner).OnLeftClick();
        Assert.Equal(0, EtchAffix.etchVal);
        Game.Wait(0.1f);
        Assert.Equal(2, DataStatistics.data.usedAuxiliaries);
        Assert.Empty(EngineLoop.exceptions);
    }

    // The tent rests the hero and starts the dream event: the dispatcher sets the dialogue
    // variables and brings the event's NPC, whose conversation reports a result through the
    // observed Lua variable, and the result is applied.
    [Fact]
    public void TentStartsTheDreamEvent()
    {
        Hero hero = Dungeon();
        TentAuxiliary tent = Auxiliary<TentAuxiliary>(AuxiliaryType.eTent);
        tent.OnLeftClick();
        Game.Wait(0.2f);
        Assert.Equal("InDream", DialogueManager.LastConversationStarted);
        Assert.NotNull(GameObject.Find("Npc"));
        Assert.Equal(GameData.curUserProp.goldCoins, (int)DialogueLua.GetVariable("Coins").AsFloat);
        int gold = GameData.curUserProp.goldCoins;
        // The conversation's entry script.
        Lua.Run("Variable['EventResult'] = { eGiveCoin = 10 }");
        Assert.Equal(gold + 10, GameData.curUserProp.goldCoins);
        Assert.False(DialogueLua.GetVariable("EventResult").AsBool);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void TombstoneAuxiliaryBlessesOrCursesTheBottle()
    {
        Dungeon();
        TombstoneAuxiliary tomb = AuxiliaryPrefab<TombstoneAuxiliary>();
        tomb.tombSpriteNames = new[] { "tomb_1" };
        tomb.tombSpriteBreakNames = new[] { "tomb_1_broken" };
        tomb = Auxiliary<TombstoneAuxiliary>(AuxiliaryType.eTombstone);
        MagicBltUI.IncreaseValToMax();
        int soul = MagicBltUI.MagicVal();
        int curse = CurseAffix.curseVal;
        tomb.OnLeftClick();
        MagicBltUI.IncreaseValToMax();
        Assert.True(CurseAffix.curseVal == curse - 2 || MagicBltUI.MagicVal() == soul + 2);
        Assert.Equal("tomb_1_broken", tomb.tombSprite.spriteName);
        Assert.Empty(EngineLoop.exceptions);
    }

    // The dying hero gives up: the game-over panel counts the run, and its button ends the run. The
    // death floor and the gift for the next run are saved, the statistics are written and
    // uploaded (to this test's listener), the run is reset and the game goes to main.
    [Fact]
    public async System.Threading.Tasks.Task DeathEndsTheRunAndUploadsItsStatistics()
    {
        Hero hero = Dungeon();
        hero.AddExp(1000);
        System.Net.HttpListener listener = new System.Net.HttpListener();
        int port = 18000 + Environment.ProcessId % 1000;
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        System.Threading.Tasks.Task<System.Net.HttpListenerContext> upload = listener.GetContextAsync();
        DataStatistics.uploadHost = "127.0.0.1:" + port;
        hero.DecreaseHP(10000);
        Game.Wait(0.2f);
        GameObject.Find("giveUpBtn").SendMessage("OnClick");
        Game.Wait(5);
        Assert.True(GameOverUI.isEnd);
        CommonTooltip.Instance.gameOver.OnGameOverBtnClick();
        Game.Wait(3);
        Assert.Equal("main", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("diedLevel", 0));
        Assert.NotEqual("", PlayerPrefs.GetString("HeroGift"));
        DataInfo saved = XmlWork.Load<DataInfo>(Assert.Single(System.IO.Directory.GetFiles(Application.persistentDataPath + "/Xml_work", "DataStatistics_*.xml")));
        Assert.NotEqual("", saved.startTime);
        Assert.NotEqual("", saved.endTime);
        Assert.Equal(hero.actorName, saved.avatarName);
        Assert.Equal(1, UserHeroAttribute.GetSelectHero(GameData.uuid, hero.id).level);
        Assert.Same(upload, await System.Threading.Tasks.Task.WhenAny(upload, System.Threading.Tasks.Task.Delay(5000)));
        System.Net.HttpListenerContext request = upload.Result;
        string body = new System.IO.StreamReader(request.Request.InputStream).ReadToEnd();
        request.Response.Close();
        listener.Stop();
        Assert.StartsWith("/file/file_add/", request.Request.Url.AbsolutePath);
        Assert.Contains("\"file_data\":\"<?xml", body);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void ReviveCostsTokenCoins()
    {
        Hero hero = Dungeon();
        GameData.curUserProp.tokenCoins = 5;
        hero.DecreaseHP(10000);
        Game.Wait(0.2f);
        Assert.Equal(ActorState.eDied, hero.state);
        // The dying panel shows the relive price.
        DeadingPanelCommonButton relive = Game.Find<DeadingPanelCommonButton>("reliveBtn");
        Assert.Equal("2", relive.panel.tokenNumLabel.text);
        relive.gameObject.SendMessage("OnClick");
        Game.Wait(0.2f);
        Assert.Equal(ActorState.eAlive, hero.state);
        Assert.Equal(3, GameData.curUserProp.tokenCoins);
        Assert.True(relive.panel == null);
        Assert.Empty(EngineLoop.exceptions);
    }

    // A monster of the floor, its cell opened.
    static Monster Revealed()
    {
        Monster monster = (Monster)GameData.monsterList[0];
        GridWork.GetMaskGrid(monster.MatrixPos).OnlyOpenGrid();
        Game.Wait(0.1f);
        return monster;
    }

    [Fact]
    public void ArmorCleanerBreaksTheShields()
    {
        Dungeon();
        Monster monster = Revealed();
        monster.shield = 5;
        Sheets(AuxiliaryPrefab<ArmorCleaner>().spriteAni);
        Auxiliary<ArmorCleaner>(AuxiliaryType.eArmorCleaner).OnLeftClick();
        Assert.Equal(0, monster.shield);
        Assert.Equal(1, DataStatistics.data.usedAuxiliaries);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void MonsterCleanerStunsTheMonsters()
    {
        Dungeon();
        Monster monster = Revealed();
        Sheets(AuxiliaryPrefab<MonsterCleaner>().spriteAni);
        MagicBltUI.IncreaseValToMax();
        int soul = MagicBltUI.MagicVal();
        Auxiliary<MonsterCleaner>(AuxiliaryType.eMonsterCleaner).OnLeftClick();
        Assert.Equal(soul - 60, MagicBltUI.MagicVal());
        Assert.True(monster.HasDebuffState(ActorDebuffState.eStun));
        Game.Wait(2f);
        Assert.False(monster.HasDebuffState(ActorDebuffState.eStun));
        Assert.Empty(EngineLoop.exceptions);
    }

    // The crossbow asks for its direction and shoots that way half a second later, hurting the
    // monster in its line by its effect value.
    [Fact]
    public void BallistaShootsTheChosenWay()
    {
        Dungeon();
        Monster monster = Revealed();
        Sheets(AuxiliaryPrefab<BallistaAuxiliary>().spriteAni);
        BallistaAuxiliary xbow = Auxiliary<BallistaAuxiliary>(AuxiliaryType.eBallista);
        xbow.MatrixPos = monster.MatrixPos + new Vector2(1, 0);
        monster.curState.hp = 100;
        monster.curArmor = 0;
        xbow.OnLeftClick();
        CommonTooltipXbowDirection picker = CommonTooltip.Instance.xBowDirection;
        Assert.Same(xbow, picker.xBow);
        picker.OnTopClick();
        Assert.False(picker.gameObject.activeSelf);
        Assert.Equal(new Vector3(0, 20, 0), xbow.spriteAni.transform.localPosition);
        Assert.Equal(0, DataStatistics.data.usedAuxiliaries);
        Game.Wait(1);
        Assert.Equal(1, DataStatistics.data.usedAuxiliaries);
        Assert.Equal(100 - (int)GameData.auxMap[AuxiliaryType.eBallista].effectVal, monster.curState.hp);
        Assert.Empty(EngineLoop.exceptions);
    }

    // The plant task's plants are saved one by one; the last fills the magic bottle.
    [Fact]
    public void PlantsAreSaved()
    {
        Dungeon();
        RandomTaskPlant task = new RandomTaskPlant();
        task.Begin();
        MagicBltUI.ResetMagicVal();
        foreach (MaskGrid cell in GridWork.GetAllMaskGrids().Where(m => m.bindType == MaskGridBindType.eSavior).ToArray())
        {
            cell.bindObject.SetActive(true);
            cell.bindObject.GetComponent<Plant>().OnLeftClick();
        }
        Game.Wait(0.1f);
        Assert.Equal(3, task.saviorNum);
        Assert.NotEqual(0, MagicBltUI.MagicVal());
        Assert.Empty(EngineLoop.exceptions);
    }

    // A temple that a floor placed (floors are made until one holds one, as the floors'
    // probabilities give it) gives the hero its prayer, one of the shipped ones, once.
    [Fact]
    public void TemplePrayerWorksOnce()
    {
        Hero hero = Dungeon();
        for (int i = 0; i < 50 && DMSystem.templeMaskGrid == null; i++) hero = Dungeon();
        DMSystem.templeMaskGrid.OnlyOpenGrid();
        Game.Wait(0.1f);
        Temple temple = DMSystem.templeMaskGrid.bindObject.GetComponent<Temple>();
        Assert.Same(GameData.templeAttributeContainer[temple.templeAttr.type], temple.templeAttr);
        temple.OnLeftClick();
        temple.OnLeftClick();
        Game.Wait(0.1f);
        Assert.Equal(temple.templeAttr.type, Assert.Single(hero.autoworkList.OfType<TempleSkillBase>()).type);
        Assert.Empty(EngineLoop.exceptions);
    }

    // The floor's hint is read once: its tip shows and it is saved as shown.
    [Fact]
    public void HintIsReadOnce()
    {
        Dungeon();
        MaskGrid cell = GridWork.GetAllMaskGrids().First(m => m.bindType == MaskGridBindType.eHint);
        cell.OnlyOpenGrid();
        Game.Wait(0.1f);
        Hint hint = cell.bindObject.GetComponent<Hint>();
        hint.OnLeftClick();
        Assert.True(CommonTooltip.Instance.hint.gameObject.activeSelf);
        Assert.Equal(GameData.curHint.detail, CommonTooltip.Instance.hint.mDetail);
        Assert.False(hint.gameObject.activeSelf);
        Assert.Null(HintAttribute.GetByLevel(1));
        // Its one button confirms it.
        Assert.Equal(Localization.Get("cm_confirm"), Game.Find<UILabel>("singleBtn/label").text);
        GameObject.Find("singleBtn").SendMessage("OnClick");
        Assert.False(CommonTooltip.Instance.hint.gameObject.activeSelf);
        Assert.Empty(EngineLoop.exceptions);
    }

    // A death leaves a tombstone on its floor holding a gift; the next run takes it there.
    [Fact]
    public void TombStoneGivesThePreviousRunsGift()
    {
        Dungeon().CreateNewGame();
        Game.Wait(3);
        HeroGiftInfo gift = XmlWork.Convert2Obj<HeroGiftInfo>(PlayerPrefs.GetString("HeroGift"));
        GameData.IsForceShwoedTutorialScene = true;
        Game.Find<MainScene>("MainScene").OnStartBtnClick();
        Game.Wait(3);
        Hero hero = Hero.GetInstance();
        MaskGrid cell = GridWork.GetAllMaskGrids().First(m => m.bindType == MaskGridBindType.eTombStone);
        // A witch's tombstone, after two found in earlier runs: the third wakes her, and the count
        // starts over.
        gift.type = HeroType.eWitch;
        PlayerPrefs.SetString("HeroGift", XmlWork.Convert2String(gift));
        PlayerPrefs.SetInt("FindWitchBodyCounts", 2);
        cell.OnlyOpenGrid();
        Assert.Equal(0, PlayerPrefs.GetInt("FindWitchBodyCounts", 0));
        TombStone tomb = cell.bindObject.GetComponent<TombStone>();
        hero.DecreaseHP(gift.hp);
        int hp = hero.curState.hp;
        tomb.OnLeftClick();
        Assert.True(hero.curState.hp > hp);
        Assert.Equal(gift.hp.ToString(), Game.Find<UILabel>("tombStoneTip/hpLabel").text);
        Assert.Equal(gift.mp.ToString(), Game.Find<UILabel>("tombStoneTip/mpLabel").text);
        Assert.Equal("", PlayerPrefs.GetString("HeroGift"));
        Assert.True(CommonTooltip.Instance.tombStoneTip.gameObject.activeSelf);
        Game.Wait(0.1f);
        Assert.True(tomb == null);
        Assert.Empty(EngineLoop.exceptions);
    }

    // A terrain cell opens itself when it shows, and only itself.
    [Fact]
    public void TerrainOpensItsCell()
    {
        Dungeon();
        InteractivePool.GenerateTerrain(new Vector2(2, 2), TerrainType.eColumn, true);
        Game.Wait(0.1f);
        Assert.True(MaskControl.instance.maskMatrix[2, 2]);
        Assert.Empty(EngineLoop.exceptions);
    }

    // The floor is cleared and a reward is picked: HP, MP or coins (the floor's shops are out).
    [Fact]
    public void DungeonRewardIsGiven()
    {
        Hero hero = Dungeon();
        CommonTooltipDungeonReward panel = CommonTooltip.Instance.dungeonRewardPanel;
        System.Collections.Generic.List<ShopType> shops = (System.Collections.Generic.List<ShopType>)typeof(Hero).Assembly.GetType("NpcManager").GetField("generatedShopList").GetValue(null);
        shops.AddRange(new[] { ShopType.eSkillShop, ShopType.ePropShop, ShopType.eEquipShop });
        // The floor's cells open (the player closes the tips of first sights), its monsters die,
        // and the last death shows the reward.
        foreach (MaskGrid cell in GameData.maskGridList.ToArray()) cell.OnlyOpenGrid();
        Game.Wait(0.1f);
        while (GameObject.Find("battleItem/closeBtn") != null) GameObject.Find("battleItem/closeBtn").SendMessage("OnClick");
        foreach (Monster monster in GameData.monsterList) monster.state = ActorState.eDied;
        Game.Wait(1);
        Assert.True(panel.gameObject.activeSelf);
        DungeonRewardButton coin = panel.buttons.FirstOrDefault(b => b.type == BonusType.eCoin && b.gameObject.activeSelf)
            ?? panel.buttons.First(b => b.type == BonusType.eHp);
        int gold = GameData.curUserProp.goldCoins, hp = hero.curState.hp;
        if (coin.type == BonusType.eHp) hero.DecreaseHP(coin.Attr.val);
        coin.OnClick();
        panel.OnConfirmBtnClick();
        if (coin.type == BonusType.eCoin) Assert.Equal(gold + 10 + GameData.GetCurrentTask(), GameData.curUserProp.goldCoins);
        else Assert.Equal(hp, hero.curState.hp);
        Assert.False(panel.gameObject.activeSelf);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void MagicBottleTurnsSoulIntoLife()
    {
        Hero hero = Dungeon();
        MagicBltUI.IncreaseValToMax();
        hero.DecreaseHP(hero.curState.hp / 2);
        int hp = hero.curState.hp;
        GameObject.Find("magicBottle").SendMessage("OnClick");
        Assert.Equal(0, MagicBltUI.MagicVal());
        Assert.True(hero.curState.hp > hp);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void HeroStatusShowsTheHero()
    {
        Hero hero = Dungeon();
        CommonTooltipHeroStatus status = CommonTooltip.Instance.heroStatusPanel;
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eRestoreHpBySoul, 2);
        GameObject.Find("hero/avatarSprite").SendMessage("OnClick");
        Assert.True(status.gameObject.activeSelf);
        Assert.Equal(hero.curState.hp + "/" + hero.baseAttr.GetFullHp(), status.hpLabel.text);
        // A buff shows in the first icon, the others are hidden.
        Assert.Equal(ActorBuffState.eRestoreHpBySoul, status.buffIcons[0].state);
        Assert.False(status.buffIcons[1].gameObject.activeSelf);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void EscapeOpensTheSettings()
    {
        Dungeon();
        DevelopmentInfo.buildType = BuildType.eTesting;
        Input.QueueKey(KeyCode.Escape);
        EngineLoop.Step();
        Assert.True(CommonTooltip.Instance.settingPanel.gameObject.activeSelf);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void SettingsQuitGoesToMain()
    {
        Dungeon();
        Game.Find<HeadUI>("head").OnPauseButtonClick();
        CommonTooltip.Instance.settingPanel.OnQuitBtnClick();
        GameObject.Find("hint/confirmBtn").SendMessage("OnClick");
        Game.Wait(3);
        Assert.Equal("main", Application.loadedLevelName);
        Assert.Equal("", PlayerPrefs.GetString("HeroStash"));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void SettingsRestartStartsANewRun()
    {
        Hero hero = Dungeon();
        hero.AddExp(1000);
        Game.Find<HeadUI>("head").OnPauseButtonClick();
        CommonTooltip.Instance.settingPanel.OnRestartBtnClick();
        Game.Wait(3);
        Assert.Equal("diablo", Application.loadedLevelName);
        Assert.Equal(1, GameData.GetCurrentTask());
        Assert.Equal(1, Hero.GetInstance().level);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void PauseMenuReplayStartsFloorOne()
    {
        Dungeon();
        PauseMenuCommonButton pause = (PauseMenuCommonButton)GameObject.CreateSceneRoot(typeof(PauseMenuCommonButton));
        CommonTooltip.Instance.ShowPauseMenu(true);
        EngineLoop.Step();
        pause.OnReplayBtnClick();
        Assert.False(CommonTooltip.Instance.pausePanel.gameObject.activeSelf);
        Game.Wait(3);
        Assert.Equal("diablo", Application.loadedLevelName);
        Assert.Equal(1, GameData.GetCurrentTask());
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void PauseMenuQuitSavesTheRunAndGoesToMain()
    {
        Dungeon();
        PauseMenuCommonButton pause = (PauseMenuCommonButton)GameObject.CreateSceneRoot(typeof(PauseMenuCommonButton));
        CommonTooltip.Instance.ShowPauseMenu(true);
        EngineLoop.Step();
        pause.OnQuitBtnClick();
        GameObject.Find("hint/confirmBtn").SendMessage("OnClick");
        Game.Wait(3);
        Assert.Equal("main", Application.loadedLevelName);
        Assert.NotEqual("", PlayerPrefs.GetString("HeroStash"));
        Assert.Empty(EngineLoop.exceptions);
    }

    // The tutorial's steps are shown one by one; its end starts a new run on floor 1.
    [Fact]
    public void TutorialEndsOnFloorOne()
    {
        GameData.isGuideFinished = false;
        UnityEngine.Random.seed = 1;
        Game.Open("diablo_tutorial");
        TutorialTip tip = Singleton2Mono<TutorialScene>.GetInstance().tips;
        for (int i = 0; i < 3; i++)
        {
            TutorialStep step = (TutorialStep)GameObject.CreateSceneRoot(typeof(TutorialStep));
            step.name = "step_" + i;
            step.index = i;
            step.transform.parent = tip.stepObj.transform;
        }
        EngineLoop.Step();
        Game.Wait(0.5f);
        Assert.Equal(SceneType.eTutorial, GameData.curSceneType);
        // The tutorial's 10 extra base damage stays through a level-up's recalculation.
        Assert.Equal(11, Hero.GetInstance().baseAttr.damage);
        Hero.GetInstance().ChangeLevel();
        Assert.Equal(11, Hero.GetInstance().baseAttr.damage);
        Assert.Equal(Localization.Get("tt_step_0"), tip.detailLabel.text);
        tip.OnNextBtnClick();
        Assert.Equal(1, tip.TutorialStepIndex);
        Assert.Equal(Localization.Get("tt_step_1"), tip.detailLabel.text);
        tip.OnTutorialOverBtnClick();
        Game.Wait(3);
        Assert.Equal("diablo", Application.loadedLevelName);
        Assert.Equal(1, GameData.GetCurrentTask());
        Assert.Equal(SceneType.eMain, GameData.curSceneType);
        Assert.True(GameData.isGuideFinished);
        // The hero of the floor fights with the weapon of its saved rows (bare hands hit for a
        // few points).
        Monster monster = GameData.monsterList.Cast<Monster>().First(m => m.rangeMode == AttackRange.eClose);
        GridWork.GetMaskGrid(monster.MatrixPos).OnlyOpenGrid();
        monster.baseAttr.hp = 1000;
        monster.baseAttr.extAttr.dodgeRate = monster.baseAttr.extAttr.blkRate = 0;
        monster.UpdateAttrAndUI(true, true);
        monster.OnLeftClick();
        Game.Wait(2);
        Assert.True(Hero.GetInstance().LastAttackDmg > 10);
        Assert.Empty(EngineLoop.exceptions);
    }

    // A side area's entry of the floor, placed as the floor places it: its gate is locked, and the
    // hero holds a key.
    static SubSceneEntry Entry(string prefab)
    {
        GameObject obj = UnityEngine.Object.Instantiate(Resources.Load(GameData.GetBattlePath(prefab), typeof(GameObject))) as GameObject;
        obj.transform.parent = GameData.GetSceneElement("battleLayer2").transform;
        GameData.isSubSceneBossGate = true;
        GameData.KeyCount = 1;
        Game.Wait(0.1f);
        return obj.GetComponent<SubSceneEntry>();
    }

    // The side area's monsters are beaten.
    static void KillAll()
    {
        foreach (Monster monster in GameData.monsterList.ToArray())
        {
            MaskGrid cell = GridWork.GetMaskGrid(monster.MatrixPos);
            if (cell != null) cell.OnlyOpenGrid();
            Game.Wait(0.1f);
            monster.SetBehaviorState(ActorDebuffState.eForceBeHurted, true);
            monster.BeHurted(100000);
        }
        Game.Wait(1);
    }

    // The side area's entry takes a key and opens the side area in place of the floor, writing the
    // DMS log's file; its gate leads back once its monsters are beaten.
    [Fact]
    public void SubSceneEntryCostsAKeyAndItsGateLeadsBack()
    {
        Dungeon();
        GameObject floor = GameObject.Find("UI Root");
        SubSceneEntry entry = Entry("sub_scene_entry");
        entry.gameObject.SendMessage("OnClick");
        Game.Wait(1.5f);
        Assert.Equal(0, GameData.KeyCount);
        Assert.Equal(SceneType.eSubCommon, GameData.curSceneType);
        Assert.False(floor.activeSelf);
        Assert.Equal(DMSystem.log, System.IO.File.ReadAllText(Assert.Single(System.IO.Directory.GetFiles(Application.persistentDataPath + "/Xml_work", "DMSystem_*.csv"))));
        SubSceneGate gate = GameObject.Find("sub_scene_gate(Clone)").GetComponent<SubSceneGate>();
        gate.OnMainSceneGateClick();
        Assert.Equal(SceneType.eSubCommon, GameData.curSceneType);
        KillAll();
        gate.gameObject.SendMessage("OnClick");
        Assert.Equal(SceneType.eMain, GameData.curSceneType);
        Assert.True(floor.activeSelf);
        Assert.Equal("sub_scene_entry_close", entry.spriteAni.GetComponent<UISprite>().spriteName);
        Assert.Empty(EngineLoop.exceptions);
    }

    // The arena's entry takes a key and brings the arena's host, whose conversation enters the
    // arena; beating its monsters gives the level's reward and saves the next arena level.
    [Fact]
    public void ArenaIsWonAndItsLevelSaved()
    {
        Dungeon();
        SubSceneEntry entry = Entry("arena_scene_entry");
        // The arena of the user's arena level, chosen when its entry is placed.
        SubSceneManager._arenaAttr = ArenaAttribute.GetArenaAttrByLvl(UserPlayInfoAttribute.GetUserPlayInfoByUserId(GameData.uuid).curArenaLvl);
        entry.gameObject.SendMessage("OnClick");
        Game.Wait(1.5f);
        Assert.Equal(0, GameData.KeyCount);
        Assert.Equal("Arena", DialogueManager.LastConversationStarted);
        // The conversation's end enters the arena.
        typeof(Hero).Assembly.GetType("HelpBehavior").GetMethod("EntryArena").Invoke(null, new object[] { entry });
        Game.Wait(0.5f);
        Assert.Equal(SceneType.eSubArena, GameData.curSceneType);
        Assert.NotEqual(0, SubSceneManager._cntSubScene);
        int gold = GameData.curUserProp.goldCoins;
        KillAll();
        Assert.Equal(gold + 400, GameData.curUserProp.goldCoins);
        Assert.Equal(2, UserPlayInfoAttribute.GetUserPlayInfoByUserId(GameData.uuid).curArenaLvl);
        Assert.Empty(EngineLoop.exceptions);
    }

    // The carnival's entry takes a key; its coins pay, its bombs take the coins around them, and
    // the round ends back on the floor.
    [Fact]
    public void CarnivalCoinsPayAndBombsTakeThem()
    {
        Dungeon();
        SubSceneEntry entry = Entry("carnival_scene_entry");
        entry.gameObject.SendMessage("OnClick");
        Game.Wait(1.5f);
        Assert.Equal(SceneType.eSubCarnival, GameData.curSceneType);
        int coins = CarnivalScene.coinsCount, gold = GameData.curUserProp.goldCoins;
        CarnivalCoinItem coin = GameData.GetSceneElement("battleLayer2").GetComponentsInChildren<CarnivalCoinItem>()[0];
        coin.OnLeftClick();
        Assert.Equal(coins - 1, CarnivalScene.coinsCount);
        Game.Wait(2);
        // The coins fly to the hero and are added on a worker thread at the end of the flight.
        for (int i = 0; i < 100 && GameData.curUserProp.goldCoins == gold; i++) System.Threading.Thread.Sleep(20);
        Assert.Equal(gold + coin.num, GameData.curUserProp.goldCoins);
        CarnivalBombItem bomb = GameData.GetSceneElement("battleLayer2").GetComponentsInChildren<CarnivalBombItem>()[0];
        coins = CarnivalScene.coinsCount;
        bomb.OnLeftClick();
        Assert.True(CarnivalScene.coinsCount < coins);
        Game.Wait(10);
        Assert.Equal(SceneType.eMain, GameData.curSceneType);
        Assert.Equal(0, CarnivalScene.coinsCount);
        Assert.Empty(EngineLoop.exceptions);
    }

    // The turn-over game deals its board in pairs: an unmatched pair turns back, and the reward is
    // paid once every pair is turned.
    [Fact]
    public void TurnOverCardsArePaired()
    {
        Dungeon();
        Entry("turnover_scene_entry").gameObject.SendMessage("OnClick");
        Game.Wait(0.1f);
        TurnOverPanel game = GameObject.Find("turn_over_game").GetComponent<TurnOverPanel>();
        TurnOverCard[] cards = game.cards.OrderBy(c => c.avatar.spriteName).ToArray();
        Assert.Equal(36, cards.Length);
        int gold = GameData.curUserProp.goldCoins;
        cards[0].gameObject.SendMessage("OnClick");
        cards[2].gameObject.SendMessage("OnClick");
        // The pair turns, is shown for 0.5 s and turns back: a card takes no click until then.
        Game.Wait(2.2f);
        Assert.Empty(game.selectedCards);
        Assert.Equal(0, cards[0].avatar.alpha);
        foreach (TurnOverCard card in cards)
        {
            card.gameObject.SendMessage("OnClick");
            Game.Wait(1);
        }
        Assert.InRange(GameData.curUserProp.goldCoins - gold, 1, 50);
        // The toast tells the reward.
        Assert.Equal(string.Format(Localization.Localize("at_complete_turn_game"), GameData.curUserProp.goldCoins - gold), Game.Find<UILabel>("toast/label").text);
        Assert.True(game == null);
        Assert.Empty(EngineLoop.exceptions);
    }
}
