using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
    [Fact]
    public void startShowsHudMenuBarAndEmptyBar()
    {
        start();
        Assert.True(shows("$10000"));
        Assert.True(shows("Build") && shows("Info") && shows("Settings"));
        Assert.True(shows(MainGame.locale.gameplay.menus.boxes.empty));
    }
}
