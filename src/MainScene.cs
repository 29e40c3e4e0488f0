using UnityEngine;

/// <summary>
/// The root of the main scene: shows the main panel, or the hero panel after a run, and starts a
/// dungeon from the hero panel's start button.
/// </summary>
public class MainScene : MonoBehaviour
{
    // Set when a run ends, so that the next main scene opens on the hero panel.
    public static bool firstToSelectHeroView = false;

    public UIPanel mainPanel;
    public MainSceneSelectHeroPanel heroSelectPanel;
    public MainScenePropPanel propPanel;
    public MainSceneAboutUs aboutUsPanel;

    // The panels are hidden before any of them starts: each waits until it is shown.
    void Awake()
    {
        DismissAllPanel();
    }

    void Start()
    {
        Singleton2Mono<AudioManager>.GetInstance().PlayMainBg();
        MainSceneHeroDataInit();
        if (firstToSelectHeroView)
        {
            firstToSelectHeroView = false;
            ShowHeroSelectPanel();
        }
        else
        {
            mainPanel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Loads the heroes that the hero panel lists, and the equipment a new hero gets (a run's
    /// end clears it).
    /// </summary>
    public static void MainSceneHeroDataInit()
    {
        EquipDatabase.LoadEquipAttribute();
        HeroDatabase.LoadAllHeroesFromDatabase();
    }

    public void DismissAllPanel()
    {
        mainPanel.gameObject.SetActive(false);
        heroSelectPanel.gameObject.SetActive(false);
        propPanel.gameObject.SetActive(false);
        aboutUsPanel.gameObject.SetActive(false);
    }

    public void ShowHeroSelectPanel()
    {
        DismissAllPanel();
        heroSelectPanel.gameObject.SetActive(true);
        heroSelectPanel.Init();
    }

    /// <summary>
    /// The start button of the hero panel: the tutorial the first time; else the saved run on its
    /// saved floor while one is saved, or a new run.
    /// </summary>
    public void OnStartBtnClick()
    {
        if (!GameData.IsForceShwoedTutorialScene)
        {
            GameData.IsForceShwoedTutorialScene = true;
            GameData.HAS_TUTORIAL_IN_PROCESS = true;
            CommonTooltip.Instance.ShowLoading("diablo_tutorial", true, true);
            return;
        }
        if (GameData.didRestore)
        {
            // The dungeon with no floor chosen takes up the saved floor.
            DiabloScene.isFirstEnterScene = true;
            CommonTooltip.Instance.ShowLoading("diablo", true, true);
            return;
        }
        NewRun();
        DiabloScene.StartRandomDungeon(1);
    }

    /// <summary>
    /// A new run of the chosen hero, made as the end of the tutorial makes one: the hero's row
    /// with its starting equipment, and no saved run to take up. The start button's run begins on
    /// floor 1; the shop's begins in the shop, which loads the run's hero, and goes through the
    /// holy land to floor 1.
    /// </summary>
    public static void NewRun()
    {
        DiabloScene.isFirstEnterScene = true;
        HeroAttrClone attr = HeroDatabase.GetHeroWithHeroId(HeroDatabase.GetCurrentActiveHeroId(GameData.uuid));
        DataFactory.ResetProps();
        HeroDatabase.AddHero(attr);
        PlayerPrefs.SetInt("GamePause", 0);
    }
}
