// The start: StartScene's logos, the cartoon, the game logo and the loading screen, to main.
using UnityEngine;
using Xunit;

public class StartTests
{
    // The start scene with one logo picture (a texture that its TweenAlpha fades in and out),
    // as the scene holds it, before its Awake runs.
    static TweenAlpha StartWithLogo()
    {
        Game.Fresh();
        GameObject logo = new GameObject("logo");
        logo.AddComponent<UITexture>();
        TweenAlpha fade = logo.AddComponent<TweenAlpha>();
        fade.from = 0f;
        fade.to = 1f;
        GameObject root = new GameObject("StartScene");
        root.SetActive(false);
        root.AddComponent<StartScene>().logos = new[] { fade };
        root.SetActive(true);
        return fade;
    }

    [Fact]
    public void FirstStartFadesTheLogoThenShowsTheCartoon()
    {
        UITexture logo = StartWithLogo().GetComponent<UITexture>();
        Assert.Equal(0f, logo.alpha);
        Game.Wait(1.1f);
        Assert.Equal(1f, logo.alpha);
        Game.Wait(3f);
        Assert.Equal(0f, logo.alpha);
        Assert.Equal("cartoon", Application.loadedLevelName);
        Game.Wait(3f);
        Assert.Equal("game_logo", Application.loadedLevelName);
        Assert.True(GameData.IsCartoonShowed);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void LaterStartShowsTheLoadingScreenForTheGameLogo()
    {
        UITexture logo = StartWithLogo().GetComponent<UITexture>();
        GameData.IsCartoonShowed = true;
        Game.Wait(3.1f);
        Assert.True(CommonTooltip.Instance.loading.bgSprite.gameObject.activeSelf);
        Assert.Equal(1f, logo.alpha);
        Game.Wait(1f);
        Assert.Equal("game_logo", Application.loadedLevelName);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void LogoSceneGoesToMain()
    {
        Game.Start("game_logo");
        Game.Wait(8);
        Assert.Equal("main", Application.loadedLevelName);
        Assert.Empty(EngineLoop.exceptions);
    }
}
