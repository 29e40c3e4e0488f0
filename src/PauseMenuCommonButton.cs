/*
 * Drives the pause menu buttons. The first instance to run Start registers itself as the shared
 * instance, and resuming clears that registration. Quit opens a confirmation hint with this object
 * as the listener, and that hint's button 0 resumes play and calls Hero.ShowAddHp(true). Replay
 * closes the menu, resumes, and restarts the current floor.
 */
using UnityEngine;

public class PauseMenuCommonButton : CommonClickButton {

    protected static PauseMenuCommonButton instance = null;

    public GameObject pauseMenu;

    public static PauseMenuCommonButton GetInstance() {
        return instance;
    }

    public static void ResetInstance() {
        if (instance != null) {
            instance = null;
        }
    }

    protected override void Start () {
		base.Start();
        // Only the first instance to start after a reset is kept; later ones are ignored until
        // ResetInstance runs.
        if(instance == null) {
            instance = this;
        }
	}

    public void OnOptionBtnClick() {

    }

    public void OnQuitBtnClick() {
        CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_tip"), Localization.Get("at_really_want_to_quit"), Localization.Get("cm_confirm"), Localization.Get("cm_cancel"), this);
        CommonTooltip.Instance.ShowPauseMenu(false);
    }

    /// <summary>
    /// Receives the button index from the quit hint opened in OnQuitBtnClick; index 0 resumes play
    /// and any other index is ignored.
    /// </summary>
    public void OnHintButtonClick(int index)
    {
        if(index == 0)
        {
            OnResumeBtnClick();
            Hero.ShowAddHp(true);
        }
    }

    public void OnReplayBtnClick() {
        CommonTooltip.Instance.ShowPauseMenu(false);
        OnResumeBtnClick();
        Hero.ReplayCurrentFloor();
	}

    public void OnResumeBtnClick() {
        CommonTooltip.Instance.ShowPauseMenu(false);
        HeadUI.ResetUIState();
        // Clearing the instance lets the next pause button to run Start register itself.
        ResetInstance();
    }
}
