/*
 * Checks the first screen, the Settings menu in the demo and full builds, leaving to the main
 * menu, scaling to another screen size and where input is allowed. The scaling test builds the
 * scene itself rather than through start(), so it can set a larger screen and a resizable skin
 * before the first frame.
 */
using System.IO;
using System.Xml.Serialization;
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

    [Fact]
    public void demoSettingsOpenTheStoreToBuyTheFullVersion()
    {
        start();
        click("Settings");
        Assert.False(shows(MainGame.locale.mainmenu.general.save));
        click(MainGame.locale.mainmenu.general.full_version);
        // In the demo, Settings has no save button, and its full-version button opens exactly one
        // URL, an https address.
        Assert.StartsWith("https://", Assert.Single(Application.openedURLs));
    }

    [Fact]
    public void fullSettingsSaveWritesTheFileAndHidesTheButtonMeanwhile()
    {
        start(full: true);
        string file = Path.Combine(Application.persistentDataPath, "save.xml");
        // The file is deleted first, so reading it later proves a new write.
        File.Delete(file);
        click("Settings");
        Assert.False(shows(MainGame.locale.mainmenu.general.full_version));
        click(MainGame.locale.mainmenu.general.save);
        // Saving hides the button in the frame it is pressed; one frame later it is back and
        // save.xml holds the money, 10000.
        Assert.False(shows(MainGame.locale.mainmenu.general.save));
        Host.frame();
        Assert.True(shows(MainGame.locale.mainmenu.general.save));
        using (FileStream saved = File.OpenRead(file))
        {
            Assert.Equal(10000, ((GameManager.SaveGame)new XmlSerializer(typeof(GameManager.SaveGame)).Deserialize(saved)).money);
        }
    }

    [Fact]
    public void exitAsksFirstThenLoadsLevelTwoOnYesOnly()
    {
        start();
        click("Settings");
        click(MainGame.locale.gameplay.menus.boxes.exit_menu);
        Assert.True(shows(MainGame.locale.gameplay.general.alerts[12]));
        click("No");
        Assert.False(shows(MainGame.locale.gameplay.general.alerts[12]));
        // requestedLevel stays at -1 after No; only Yes requests level 2.
        Assert.Equal(-1, Application.requestedLevel);
        click(MainGame.locale.gameplay.menus.boxes.exit_menu);
        click("Yes");
        Assert.Equal(2, Application.requestedLevel);
    }

    [Fact]
    public void anotherScreenSizeScalesRectsPlaceholdersAndFontSizes()
    {
        // The screen is reset and resized before createScene, and SetActive runs only after
        // resizable is set, so the first frame sees both.
        EngineLoop.Reset();
        Screen.width = 1920;
        Screen.height = 1200;
        scene = MainGame.createScene();
        GUISkin skin = ui.timerBoxSkin;
        ui.resizable = new[] { new UserInterface.GUISkinResize { skin = skin, sizes = new[] { 10, 20 } } };
        scene.SetActive(true);
        Host.frame();
        Rect timerBox = drawn("timerBoxBackgroundTexture").rect;
        // 1920x1200 is 1.5 times 1280x800. The timer box comes out at 30,30,390,270, and the bar
        // is 300 tall at y 900, ending at the bottom edge of 1200 across the full 1920 width. The
        // skin sizes 10 and 20 scale to font sizes 15 and 30.
        Assert.Equal(new[] { 30f, 30f, 390f, 270f }, new[] { timerBox.x, timerBox.y, timerBox.width, timerBox.height });
        Rect bar = drawn("menuBarBackgroundTexture").rect;
        Assert.Equal(new[] { 900f, 1920f, 300f }, new[] { bar.y, bar.width, bar.height });
        Assert.Equal(15, skin.label.fontSize);
        Assert.Equal(30, skin.customStyles[0].fontSize);
    }

    [Fact]
    public void inputPermissionIsRefusedOverTheUiAndGrantedElsewhere()
    {
        start();
        // The scene centre takes input. The bottom bar at y 700 and the top-left HUD at 100,100
        // refuse it, and the inverse check refuses 100,700. Point 1000,400 takes input until the
        // info panel opens over it, and while an alert is up even the centre is refused.
        Host.click(640, 400);
        Assert.True(ui.mouseOrTouchPermission());
        Assert.True(ui.mouseOrTouchPermissionInverse());
        Host.click(640, 700);
        Assert.False(ui.mouseOrTouchPermission());
        Host.click(100, 100);
        Assert.False(ui.mouseOrTouchPermission());
        Host.click(100, 700);
        Assert.False(ui.mouseOrTouchPermissionInverse());
        Host.click(1000, 400);
        Assert.True(ui.mouseOrTouchPermission());
        click("Info");
        click(MainGame.locale.gameplay.menus.build_mode.info);
        Host.click(1000, 400);
        Assert.False(ui.mouseOrTouchPermission());
        Host.click(640, 400);
        Assert.True(ui.mouseOrTouchPermission());
        ui.addAlert("stop");
        Host.frame();
        Assert.False(ui.mouseOrTouchPermission());
    }
}
