using UnityEngine;

/// <summary>
/// The loading object of a dungeon scene: holds the monster prefabs (normal, 80 and 120 sized)
/// and leaves or restarts the dungeon.
/// </summary>
public class Loading : MonoBehaviour
{
    public GameObject monsterPrefab;
    public GameObject monsterPrefab80;
    public GameObject monsterPrefab120;

    /// <summary>
    /// Ends the run: all run data are cleared and the battle page goes, so that the next run
    /// builds it again and reloads the tables (HelpBehavior.InitSideBar).
    /// </summary>
    public static void QuitAll()
    {
        GameData.ClearLevelDataForLevelSwitch();
        if (GameData.battlePage != null)
        {
            Object.Destroy(GameData.battlePage);
            GameData.battlePage = null;
        }
        // The skill and prop slots went with the battle page; the next one registers its own.
        SkillUI.Reset();
        PropUIManager.propPanelList = null;
    }

    public static void GotoMainScene()
    {
        CommonTooltip.Instance.ShowLoading("main", true, true);
    }

    /// <summary>
    /// Starts the run again from floor 1.
    /// </summary>
    public static void ResetScene()
    {
        QuitAll();
        DiabloScene.isFirstEnterScene = true;
        DiabloScene.StartRandomDungeon(1);
    }
}
