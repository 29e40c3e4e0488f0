/*
 * A settings tooltip for volume and full screen, with optional restart and quit buttons. The
 * sliders write straight to GameData, and the full-screen toggle writes Screen.fullScreen.
 */
using UnityEngine;

public class CommonTooltipSetting : CommonTooltipPanelBase
{
    public UIButton restartBtn;
    public UIButton quitBtn;
    public UIButton closeBtn;
    public UISprite bgSprite;
    public UISlider musicVolume;
    public UISlider soundVolume;
    public UIToggle fullScreenCheck;

    /// <summary>
    /// Chooses the layout in Begin: true gives the tall layout with restart and quit, false gives
    /// the short one.
    /// </summary>
    [HideInInspector]
    public bool showButtons = true;

    protected override void Begin()
    {
        base.Begin();

        if (showButtons)
        {
            // The close button follows the background height: a height of 208 puts it at -207, and
            // 126 puts it at -125.
            bgSprite.height = 208;
            closeBtn.transform.localPosition = new Vector3(0, -207, 0);
            restartBtn.gameObject.SetActive(true);
            quitBtn.gameObject.SetActive(true);
        }
        else
        {
            bgSprite.height = 126;
            closeBtn.transform.localPosition = new Vector3(0, -125, 0);
            restartBtn.gameObject.SetActive(false);
            quitBtn.gameObject.SetActive(false);
        }
        fullScreenCheck.SetValue(Screen.fullScreen, false);
        musicVolume.value = GameData.GetMusicVolume(true);
        soundVolume.value = GameData.GetSoundEffectVolume(true);
    }

    public override void OnBgMaskClick()
    {

    }

    public void OnCloseBtnClick()
    {
        UnShow();
    }

    public void OnQuitBtnClick()
    {
        // The confirm label is passed before the cancel label, and OnHintButtonClick treats index
        // 0 as the quit choice.
        CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_tip"), Localization.Get("at_really_want_to_quit"), Localization.Get("cm_confirm"), Localization.Get("cm_cancel"), this);
        UnShow();
    }

    public void OnHintButtonClick(int index)
    {
        // Only index 0 acts; any other index leaves the game running.
        if (index == 0)
        {
            Hero.DestroyHeroAndMission(true);
        }
    }

    public void OnRestartBtnClick()
    {
        // The tooltip closes first. In the tutorial, the restart goes through ShowLoading with the
        // tutorial name instead of creating a new hero.
        UnShow();
        if (GameData.curSceneType != SceneType.eTutorial)
        {
            Hero.CreateNewHeroAndMission();
        }
        else
        {
            CommonTooltip.Instance.ShowLoading("diablo_tutorial", true, true);
        }
    }

    public void OnMusicVolumeChange()
    {
        GameData.SetMusicVolume(musicVolume.value);
    }

    public void OnSoundVolumeChange()
    {
        GameData.SetSoundEffectVolume(soundVolume.value);
    }

    public void OnFullScreenSelect()
    {
        // UIToggle.current is the toggle that raised this event.
        Screen.fullScreen = UIToggle.current.value;
    }
}
