/*
 * Click handlers for the main view: hero select and back crossfade the two menu music tracks,
 * while switch hero, friends and shop open their scenes through the loading tooltip.
 */
using UnityEngine;

public class MainViewButton : CommonClickButton
{
    public MainScene mainScene;

    public void OnToHeroSelectClick()
    {
        Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("mainbg", 1f, 0, 2f, false);
        // The back handler repeats these two calls with the volume arguments swapped between the
        // tracks.
        Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("mainbg2", 0f, 1, 2f, false);
    }
    public void OnSwitchHeroClick()
    {
        CommonTooltip.Instance.ShowLoading("hero_select", true, true);
    }
    public void OnFriendClick()
    {
        CommonTooltip.Instance.ShowLoading("team_select", true, true);
    }
    public void OnShopButtonClick()
    {
        if (GameData.HAS_TUTORIAL_IN_PROCESS)
        {
            // Shop is blocked while a tutorial runs; otherwise a new run is started before the
            // shop loads.
            return;
        }
        MainScene.NewRun();
        CommonTooltip.Instance.ShowLoading("shop", true, true);
    }
    public void OnFeedbackButtonClick()
    {
        Application.OpenURL("http://feedback.example/");
    }
    public void OnBacktoMainPanelClick()
    {
        Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("mainbg", 0f, 1, 2f, false);
        Singleton2Mono<AudioManager>.GetInstance().PlayGradientVolume("mainbg2", 1f, 0, 2f, false);
    }
}
