// The menu jobs: main, hero_select, team_select, shop, diablo_god, settings and localization,
// each from its handler as the scene wires it.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Every fact begins with Game.Start, Game.Open or OpenTeamSelect, which clear the objects, the
/// database and PlayerPrefs. Most facts end by asserting that EngineLoop.exceptions is empty, so an
/// exception thrown inside a frame still fails the test.
/// </summary>
public class MenuTests
{
    // An object of the scene that holds a script, under the name the game finds it by.
    static T Part<T>(string name, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        // With no parent the object sits at the root and is found by its bare name; with a parent
        // it can also be found by a path such as "friend_2/Checkbox" or "degree_panel/bg".
        go.transform.parent = parent;
        return go.AddComponent<T>();
    }

    // The main scene's hero panel with its hero buttons (its children), shown.
    static MainSceneSelectHeroPanel ShowHeroPanel(int buttons)
    {
        MainScene main = Game.Find<MainScene>("MainScene");
        MainSceneSelectHeroPanel panel = main.heroSelectPanel;
        // The array is filled from the panel's children hero_0, hero_1 and so on before the panel
        // is shown, so the listing writes into these buttons. A count above the number of children
        // makes transform.Find return null, and GetComponent then throws.
        panel.heroBase = new MainSceneHeroButton[buttons];
        for (int i = 0; i < buttons; i++)
            panel.heroBase[i] = panel.transform.Find("hero_" + i).GetComponent<MainSceneHeroButton>();
        main.ShowHeroSelectPanel();
        return panel;
    }

    [Fact]
    public void HeroPanelListsHeroesAndSavesTheChosenOne()
    {
        Game.Start("main");
        MainSceneSelectHeroPanel panel = ShowHeroPanel(5);
        // hero_templete by display_order; heroes 4 and 6 get no button, a locked one shows "???".
        Assert.Equal(new[] { "战士", "野蛮人", "???", "冒险家", "?" }, Array.ConvertAll(panel.heroBase, b => b.nameLabel.text));
        // Before any click the fourth button is the selection, so the later click on button 0
        // shows up as a change.
        Assert.Same(panel.heroBase[3], panel.Select);
        panel.heroBase[0].gameObject.SendMessage("OnClick");
        Assert.Same(panel.heroBase[0], panel.Select);
        // The click is checked through the database: hero 1 is read back as the active hero of
        // GameData.uuid, not taken from the panel.
        Assert.Equal(1, HeroDatabase.GetCurrentActiveHeroId(GameData.uuid));
        Assert.True(panel.startButton.isEnabled);
        // Button 2 is the locked hero shown as "???". Selecting it hides its strength as "?" and
        // disables start.
        panel.heroBase[2].gameObject.SendMessage("OnClick");
        Assert.Equal("?", panel.strengthLabel.text);
        Assert.False(panel.startButton.isEnabled);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void GodAndPropChoicesMarkTheChosenOne()
    {
        Game.Start("main");
        MainScene main = Game.Find<MainScene>("MainScene");
        MainSceneGodSelectButton god = main.mainPanel.transform.Find("god").GetComponent<MainSceneGodSelectButton>();
        // Setting Attr is what fills the icon and the detail label, so the next two asserts check
        // how the rock god from godMap is bound.
        god.Attr = GameData.godMap[GodType.eGodOfRock];
        Assert.Equal("god_1", god.iconSprite.spriteName);
        Assert.Equal("岩石之神\n坚如磐石", god.detailLabel.text);

        MainScenePropSelectButton first = main.propPanel.transform.Find("sale_1").GetComponent<MainScenePropSelectButton>();
        MainScenePropSelectButton second = main.propPanel.transform.Find("sale_2").GetComponent<MainScenePropSelectButton>();
        first.Attr = GameData.propMap[PropType.eFlyCutter];
        second.Attr = GameData.propMap[PropType.eHammer];
        // The first and then the second button is clicked. The panel keeps a single
        // SelectedSaleButton and turns off the earlier button's marker.
        first.gameObject.SendMessage("OnClick");
        second.gameObject.SendMessage("OnClick");
        Assert.Same(second, main.propPanel.SelectedSaleButton);
        Assert.False(first.selectedSpite.gameObject.activeSelf);
        Assert.True(second.selectedSpite.gameObject.activeSelf);
        Assert.Equal("prop_2", second.propSprite.spriteName);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void AboutUsBackShowsTheMainPanel()
    {
        Game.Start("main");
        MainScene main = Game.Find<MainScene>("MainScene");
        // Once the panels are dismissed, only the back handler can make the main panel active
        // again, which is what the asserts check.
        main.DismissAllPanel();
        main.aboutUsPanel.gameObject.SetActive(true);
        main.aboutUsPanel.OnBackBtnClick();
        Assert.False(main.aboutUsPanel.gameObject.activeSelf);
        Assert.True(main.mainPanel.gameObject.activeSelf);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void FeedbackOpensTheFeedbackPage()
    {
        Game.Start("main");
        // Application.openedURLs collects the URLs the game asked to open, so the page is checked
        // without a browser.
        Game.Find<MainViewButton>("MainViewButton").OnFeedbackButtonClick();
        Assert.Equal(new[] { "http://feedback.example/" }, Application.openedURLs);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void StartButtonStartsTheTutorialTheFirstTime()
    {
        Game.Start("main");
        Game.Find<MainScene>("MainScene").OnStartBtnClick();
        // Wait(1.1f) runs Ceiling(1.1 × 20) = 22 frames, so the scene change the click starts has
        // happened before loadedLevelName is read.
        Game.Wait(1.1f);
        Assert.Equal("diablo_tutorial", Application.loadedLevelName);
        // The tutorial start sets this flag; the next fact sets it by hand to take the other
        // branch.
        Assert.True(GameData.IsForceShwoedTutorialScene);
    }

    [Fact]
    public void StartButtonStartsFloorOne()
    {
        Game.Start("main");
        // With the flag already set, the same click goes to diablo at task 1 instead of the
        // tutorial.
        GameData.IsForceShwoedTutorialScene = true;
        Game.Find<MainScene>("MainScene").OnStartBtnClick();
        Game.Wait(1.1f);
        Assert.Equal("diablo", Application.loadedLevelName);
        Assert.Equal(1, GameData.GetCurrentTask());
    }

    [Fact]
    public void HeroSelectListsSelectsAndSavesTheMainHero()
    {
        // Open is used instead of Start because the list, labels and sprites that the hero_select
        // scripts look up must exist before the first frame runs their Start.
        Game.Open("hero_select");
        GameObject list = new GameObject("hero_list");
        // Only one avatar button is made, named skills_pic. The assert below finds two, named
        // skill_pic_0 and skill_pic_1, so the scene builds its avatar list from this one.
        Part<UISprite>("skills_pic", list.transform).gameObject.AddComponent<HeroSelectAvatarButton>();
        foreach (string label in new[] { "hero_lv", "hp", "mp", "strength", "agile", "intelligence", "endurance" })
            Part<UILabel>(label);
        Part<UISprite>("hero_pic");
        HeroSelectButton select = Game.Find<HeroSelectButton>("HeroSelectButton");
        // The button is renamed before EngineLoop.Step, so it already carries the name btn_select
        // when the scene's Start runs.
        select.gameObject.name = "btn_select";
        EngineLoop.Step();
        // The user's heroes (user_hero): the saved main hero (5) is clicked at the start.
        Assert.Equal(new[] { "skill_pic_0", "skill_pic_1" }, Array.ConvertAll(list.GetComponentsInChildren<HeroSelectAvatarButton>(), b => b.name));
        Assert.Equal(5, select.attr.id);
        // Clicking the second avatar moves the shown hero from 5 to 1. OnSelectClick then saves
        // hero 1 as active, and after a second of frames the game is back on main.
        GameObject.Find("skill_pic_1").SendMessage("OnClick");
        Assert.Equal(1, select.attr.id);
        select.OnSelectClick();
        Assert.Equal(1, HeroDatabase.GetCurrentActiveHeroId(GameData.uuid));
        Game.Wait(1.1f);
        Assert.Equal("main", Application.loadedLevelName);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void GeniusWheelSlidesDownThenShowsTheChosenGenius()
    {
        Game.Start("main");
        GameObject genius = new GameObject("genius");
        GameObject wheel = new GameObject("wheel");
        wheel.transform.parent = genius.transform;
        string[] buttons = { "str_btn", "sta_btn", "dex_btn", "int_btn" };
        AttrType[] types = { AttrType.eStrength, AttrType.eStamina, AttrType.eDex, AttrType.eIntelligence };
        for (int i = 0; i < 4; i++)
        {
            // direction is the index, so each name, attribute type and direction line up: str_btn
            // is eStrength with direction 0, and int_btn is eIntelligence with direction 3.
            Genius4Button button = Part<Genius4Button>(buttons[i], wheel.transform);
            button.attrType = types[i];
            button.direction = i;
        }
        Part<UISprite>("bg", Part<UIPanel>("degree_panel", genius.transform).transform);
        foreach (string panel in new[] { "detail_panel", "genius_str_panel", "genius_sta_panel", "genius_dex_panel", "genius_int_panel" })
            Part<UIPanel>(panel, genius.transform);
        // One frame runs the Start of the scene and of these new objects before the click.
        EngineLoop.Step();
        GameObject.Find("str_btn").SendMessage("OnClick");
        Game.Wait(1.1f);
        // iTween moved the wheel down and called OnMoveToEnd at the end.
        Assert.Equal(new Vector3(0, -750, 0), wheel.transform.localPosition);
        Assert.True(Genius4Button.isMoveToBottom);
        Assert.True(GameObject.Find("genius_str_panel").activeSelf);
        // GameObject.Find skips inactive objects, so null means the stamina panel was left hidden
        // while the strength panel was shown.
        Assert.Null(GameObject.Find("genius_sta_panel"));
        Assert.Equal("yellow", GameObject.Find("degree_panel/bg").GetComponent<UISprite>().spriteName);
        Assert.Empty(EngineLoop.exceptions);
    }

    // team_select with its five friends (a head and a check box each) and the two team slots.
    static void OpenTeamSelect()
    {
        Game.Open("team_select");
        // Friend i gets userId i and sprite head_i, so a checked friend can be traced into a team
        // slot: friend 4 shows as head_4.
        for (int i = 1; i <= 5; i++)
        {
            GameObject friend = new GameObject("friend_" + i);
            Part<UISprite>("friends_head", friend.transform).spriteName = "head_" + i;
            Part<UIToggle>("Checkbox", friend.transform).gameObject.AddComponent<TeamSelectButton>().userId = i;
        }
        Part<UISprite>("team_1");
        Part<UISprite>("team_2");
        EngineLoop.Step();
    }

    static TeamSelectButton CheckFriend(int i)
    {
        GameObject box = GameObject.Find("friend_" + i + "/Checkbox");
        // The toggle value is set before the handler is called, as a real click would leave it, so
        // the handler sees a checked box.
        box.GetComponent<UIToggle>().value = true;
        TeamSelectButton button = box.GetComponent<TeamSelectButton>();
        button.OnCheckBoxClick();
        return button;
    }

    [Fact]
    public void TeamSelectConfirmKeepsTheCompanions()
    {
        OpenTeamSelect();
        CheckFriend(2);
        // Checks fill the slots in order: friend 2 goes to team_1 and friend 4 to team_2.
        TeamSelectButton button = CheckFriend(4);
        Assert.Equal("head_4", GameObject.Find("team_2").GetComponent<UISprite>().spriteName);
        button.OnConfirmClick();
        Game.Wait(1.1f);
        Assert.Equal("main", Application.loadedLevelName);
        // The kept ids are the userIds in check order. Cancel in the next fact leaves the { -1, -1
        // } that Game's reset puts in place.
        Assert.Equal(new[] { 2, 4 }, TeamSelectScene.selectedFriendsId);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void TeamSelectCancelKeepsNothing()
    {
        OpenTeamSelect();
        CheckFriend(3).OnCancelClick();
        Game.Wait(1.1f);
        Assert.Equal("main", Application.loadedLevelName);
        Assert.Equal(new[] { -1, -1 }, TeamSelectScene.selectedFriendsId);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void ShopUnlocksAShopForGold()
    {
        Game.Start("main");
        Game.Find<MainViewButton>("MainViewButton").OnShopButtonClick();
        Game.Wait(1.1f);
        Assert.Equal("shop", Application.loadedLevelName);
        ShopScene shop = Game.Find<ShopScene>("ShopScene");
        // The locked shop is drawn black, and it turns white once the unlock is paid.
        Assert.Equal(Color.black, shop.propShopSprite.color);
        shop.OnPropShopClick();
        CommonTooltipHint hint = CommonTooltip.Instance.hint;
        Assert.Equal("Spend 50 gold to unlock Prop Shop?", hint.detailLabel.text);
        CommonTooltip.Instance.GetComponent<CommonTooltipButtons>().OnHintOkClick();
        // The user starts with 100 gold, so paying 50 leaves 50. The lock is read with a default
        // of 1, so only a stored 0 passes.
        Assert.Equal(50, GameData.curUserProp.goldCoins);
        Assert.Equal(0, PlayerPrefs.GetInt("prop_shop_lock", 1));
        Assert.Equal(Color.white, shop.propShopSprite.color);
        shop.OnPropShopClick();
        Assert.True(BackpackInit.Instance.propShopPanel.gameObject.activeSelf);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void ShopUnlockWithoutGoldIsRefused()
    {
        Game.Start("shop");
        // 100 − 60 leaves 40 gold. The furnace unlock is refused at that amount, and the 40 stays
        // unspent.
        Hero.GetInstance().ChangeGoldCoins(-60);
        ShopScene shop = Game.Find<ShopScene>("ShopScene");
        shop.OnRuneStoneFurnaceClick();
        CommonTooltip.Instance.GetComponent<CommonTooltipButtons>().OnHintOkClick();
        Assert.Equal("Not enough money.", CommonTooltip.Instance.toast.label.text);
        Assert.Equal(40, GameData.curUserProp.goldCoins);
        Assert.True(shop.FuranceShopLock);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void ShopIsRefusedDuringTheTutorial()
    {
        Game.Start("main");
        // The first start begins the tutorial (a step of the scene's, as it holds them); the
        // settings' quit leaves it unfinished.
        Game.Find<MainScene>("MainScene").OnStartBtnClick();
        // At most 100 frames are run. If the tutorial scene never loads, the loop ends and the
        // asserts below fail instead of hanging.
        for (int i = 0; i < 100 && Application.loadedLevelName != "diablo_tutorial"; i++) EngineLoop.Step();
        // The step object is added under the tutorial's tips.stepObj once that scene has loaded,
        // before the tutorial's next frames run.
        Part<TutorialStep>("step_0", Singleton2Mono<TutorialScene>.GetInstance().tips.stepObj.transform);
        Game.Wait(1);
        CommonTooltip.Instance.settingPanel.OnHintButtonClick(0);
        Game.Wait(3);
        Assert.Equal("main", Application.loadedLevelName);
        // While the tutorial is still in process, the shop button leaves the player on main.
        Game.Find<MainViewButton>("MainViewButton").OnShopButtonClick();
        Game.Wait(1.1f);
        Assert.Equal("main", Application.loadedLevelName);
        // A later start of the program over the same saves has no tutorial in process.
        Game.Restart();
        Game.Find<MainViewButton>("MainViewButton").OnShopButtonClick();
        Game.Wait(1.1f);
        Assert.Equal("shop", Application.loadedLevelName);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void HolyLandChoosesAGodForGoldThenFloorOne()
    {
        Game.Start("main");
        // A hero chosen on the hero panel that has no row of its own yet (the Barbarian).
        ShowHeroPanel(5).heroBase[1].gameObject.SendMessage("OnClick");
        Game.Find<MainViewButton>("MainViewButton").OnShopButtonClick();
        Game.Wait(1.1f);
        Game.Find<ShopScene>("ShopScene").OnExitClick();
        Game.Wait(1.1f);
        Assert.Equal("diablo_god", Application.loadedLevelName);
        GodSelectScene holyLand = Game.Find<GodSelectScene>("GodSelectScene");
        // Setting 15 gold and finding 5 after believing shows the rock god costs 10.
        GameData.curUserProp.goldCoins = 15;
        holyLand.OnRockGodClick();
        CommonTooltip.Instance.selectBox.OnBelieveBtnClick();
        Assert.Equal(5, GameData.curUserProp.goldCoins);
        Assert.Equal(GodType.eGodOfRock, GodAttribute.curGod.type);
        holyLand.OnExitClick();
        Game.Wait(1.1f);
        Assert.Equal("diablo", Application.loadedLevelName);
        Assert.Equal(1, GameData.GetCurrentTask());
        Assert.Equal(2, Hero.GetInstance().id);
        Assert.Equal("Hand Axe", ((EquipAttribute)Hero.GetInstance().equipList[(int)EquipSlot.eMainHand]).name);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void SettingsKeepTheVolumesAndMusicFollowsTheScene()
    {
        Game.Start("main");
        // Each slider's value is set and then its change handler is called by hand, as the slider
        // would call it.
        CommonTooltip.Instance.ShowSetting(true, false);
        CommonTooltipSetting setting = CommonTooltip.Instance.settingPanel;
        setting.musicVolume.value = 0.5f;
        setting.OnMusicVolumeChange();
        setting.soundVolume.value = 0.25f;
        setting.OnSoundVolumeChange();
        // The volumes are read with a default of 1, so a key that was never saved fails the
        // assert.
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("MusicVolume", 1f));
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("SoundEffectVolume", 1f));
        AudioManager audio = AudioManager.GetInstance();
        Assert.True(audio.GetBgSourceByName("mainbg").source.isPlaying);
        GameData.IsForceShwoedTutorialScene = true;
        Game.Find<MainScene>("MainScene").OnStartBtnClick();
        // Twelve seconds is 240 frames, long enough for the scene change and for floor 1's fade-in
        // to finish.
        Game.Wait(12f);
        // Floor 1 fades its track in to 0.8, scaled by the music setting.
        Assert.Null(audio.GetBgSourceByName("mainbg"));
        // 0.8 × 0.5 from the music setting gives 0.4, compared to three decimal places.
        Assert.Equal(0.4f, audio.GetBgSourceByName("newsroom").source.volume, 3);
    }

    [Fact]
    public void LanguageFlagChoosesTheEnglishNames()
    {
        // forceChinese is a static that Game's reset leaves alone, so the finally block sets it
        // back for the facts that follow.
        DevelopmentInfo.forceChinese = false;
        try
        {
            Game.Start("main");
            MainSceneSelectHeroPanel panel = ShowHeroPanel(2);
            Assert.Equal(new[] { "Soldier", "Barbarian" }, Array.ConvertAll(panel.heroBase, b => b.nameLabel.text));
            Assert.Empty(EngineLoop.exceptions);
        }
        finally
        {
            DevelopmentInfo.forceChinese = true;
        }
    }
}
