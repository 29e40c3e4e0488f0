using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void LogoSceneGoesToMain()
    {
        Game.Start("game_logo");
        Game.Wait(8);
        Assert.Equal("main", Application.loadedLevelName);
        Assert.Empty(EngineLoop.exceptions);
    }
}
