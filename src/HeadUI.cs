/*
 * Keyboard hotkeys and head-bar buttons that open and close the backpack, the genius panel and the
 * pause menu. Static uiState records the last panel a hotkey opened, and each hotkey first calls
 * CheckUIState, which force-closes that recorded panel when a different one is requested.
 * ResetUIState returns both static fields to an unknown, closed state. SwitchHotKey and MenuHotKey
 * go through the static instance, which is set in Start, so a HeadUI must have started first.
 */
using UnityEngine;

public class HeadUI : CommonClickButton
{
    protected static HeadUI instance = null;

    protected override void Start()
    {
        instance = this;
    }

    /// <summary>
    /// Set true whenever a panel is opened here; only ResetUIState sets it back to false.
    /// </summary>
    protected static bool isOpen = false;
    protected static HotKeyUI uiState;

    public static void CheckUIState(HotKeyUI state)
    {
        // A static field starts at the enum's zero value, so nothing is closed before a panel is
        // recorded. A request for the panel already recorded also closes nothing, which leaves the
        // caller free to toggle it.
        if (uiState == 0)
        {            
        }
        else if (state != uiState && uiState == HotKeyUI.eBag)
        {
            BagHotKey(true);
        }
        else if (state != uiState && uiState == HotKeyUI.eGenius)
        {
            GenniusHotKey(true);
        }
        else if (state != uiState && uiState == HotKeyUI.eMenu)
        {
            MenuHotKey(true);
        }
    }

    public static void BagHotKey(bool isForceClose = false)
    {
        // The forced path only closes the bag and leaves uiState and isOpen as they are;
        // CheckUIState uses it before another panel opens.
        if (isForceClose == true)
        {
            BackpackInit.Instance.Close(true);
            return;
        }

        CheckUIState(HotKeyUI.eBag);

        if (BackpackInit.Instance.isOpen == false)
        {
            BackpackInit.Instance.Show(BackpackType.eBackpack, true);
            uiState = HotKeyUI.eBag;
            isOpen = true;
        }
        else
        {
            BackpackInit.Instance.Close(true);
        }
    }

    public static void ResetUIState()
    {
        uiState = HotKeyUI.eUnknow;
        isOpen = false;
    }

    public void OnBagButtonClick()
    {
        // The head-bar button skips CheckUIState and, in the scene named diablo_god, passes false
        // instead of true to Show and Close.
        bool isHolyland = Application.loadedLevelName == "diablo_god";
        
        if (BackpackInit.Instance.isOpen == false)
        {
            BackpackInit.Instance.Show(BackpackType.eBackpack,!isHolyland);
            uiState = HotKeyUI.eBag;
            isOpen = true;
        }
        else
        {
            BackpackInit.Instance.Close(!isHolyland);
        }
    }

    public static void SwitchHotKey()
    {
        instance.OnSwitchButtonClick();
    }

    public void OnSwitchButtonClick()
    {
        // The weapon set can be swapped only while the backpack is closed; negating the flag flips
        // between the main and backup set on each call.
        if (BackpackInit.Instance.isOpen == false)
        {
            Hero self = Hero.GetInstance();
            self.ChangeEquipWeapon(!self.isUsingBackupEquip);
            Singleton2Mono<AudioManager>.GetInstance().PlayWearing();
        }
    }

    public static void GenniusHotKey(bool isForceClose = false)
    {
        if (isForceClose == true)
        {
            GeniusPanelButtons.GetInstance().OnCloseButtonClick();
            return;
        }

        // Closes any other open panel before the genius panel toggles.
        CheckUIState(HotKeyUI.eGenius);

        // Unlike the bag key, this toggle decides by uiState, so the panel counts as open only
        // while uiState still records the genius panel.
        if (uiState != HotKeyUI.eGenius)
        {
            // The panel is built from a prefab under the battle page root, at local origin with
            // unit scale, and gets a fresh depth from BattlePage.
            GameObject prefab = Resources.Load(GameData.GetScriptLocation("genius_panel")) as GameObject;
            GameObject objBg = GameObject.Instantiate(prefab) as GameObject;
            objBg.name = "genius_panel";
            objBg.transform.parent = BattlePage.battlePage.root.transform;
            objBg.transform.localPosition = Vector3.zero;
            objBg.transform.localScale = new Vector3(1f, 1f, 1f);
            objBg.GetComponent<UIPanel>().depth = BattlePage.GetNewPanelDepth();
            uiState = HotKeyUI.eGenius;
            isOpen = true;
        }
        else
        {
            GeniusPanelButtons.GetInstance().OnCloseButtonClick();
        }
    }

    public static void MenuHotKey(bool isForceClose = false)
    {
        if (isForceClose == true)
        {
            PauseMenuCommonButton.GetInstance().OnResumeBtnClick();
            return;
        }

        CheckUIState(HotKeyUI.eMenu);

        // This toggle decides by the shared isOpen flag, not by uiState.
        if (isOpen == false)
        {
            instance.OnPauseButtonClick();
            uiState = HotKeyUI.eMenu;
            isOpen = true;
        }
        else
        {
            PauseMenuCommonButton.GetInstance().OnResumeBtnClick();
        }
    }

    public void OnPauseButtonClick()
    {
        // Records the menu state itself, so the pause button and MenuHotKey leave the same state
        // behind.
        CommonTooltip.Instance.ShowSetting(true, true);
        uiState = HotKeyUI.eMenu;
        isOpen = true;
    }

    public void OnGameButtonClick()
    {
        // Built like the genius panel, but no hotkey state is recorded, so hotkeys never close it.
        GameObject prefab = Resources.Load(GameData.GetScriptLocation("turnover_panel")) as GameObject;
        GameObject objBg = GameObject.Instantiate(prefab) as GameObject;
        objBg.name = "turn_over_game";
        objBg.transform.parent = BattlePage.battlePage.root.transform;
        objBg.transform.localPosition = Vector3.zero;
        objBg.transform.localScale = new Vector3(1f, 1f, 1f);

        UIPanel panel = objBg.GetComponent<UIPanel>();
        panel.depth = BattlePage.GetNewPanelDepth();
    }

    public void OnTattooBtnClick()
    {
    }
}
