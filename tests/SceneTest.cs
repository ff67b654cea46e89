using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the real scene through the host and plays it as a player would: clicks on what is drawn, waits, then reads the screen.
public abstract class SceneTest
{
    protected GameObject scene;

    protected UserInterface ui => scene.GetComponent<UserInterface>();
    protected BuildManager buildManager => scene.GetComponent<BuildManager>();
    protected ResearchManager research => scene.GetComponent<ResearchManager>();

    protected void start(bool full = false, int width = 1280, int height = 800)
    {
        scene = Host.load(width, height);
        if (full)
            scene.GetComponent<GameManager>().buildType = GameManager.BuildStyleType.full;
        Host.frame();
    }

    protected static Drawn drawn(string text) => Host.find(text);

    protected static bool shows(string text) => Host.find(text) != null;

    protected static bool showsPart(string part) => EngineLoop.screen.Any(d => d.text.Contains(part));

    protected static void click(string text) => Assert.True(Host.click(text), "nothing drawn reads " + text);

    // Builds the catalogue entry named name at a top-left screen point through the build menu, and selects it.
    protected Build place(string name, float x, float y)
    {
        click("Build");
        if (!shows(name))
            click("Environment");
        if (!shows(name))
            click("Services");
        click(name);
        Host.click(x, y);
        click("buildButtonTouch");
        return buildManager.buildSelected;
    }

    protected Build ready(string name, float x, float y)
    {
        Build b = place(name, x, y);
        Host.wait(b.properties.timeToPrepare + 0.1f);
        return b;
    }

    // Places the building, waits until it is ready and hires one employee through the panel.
    protected Build openStore(string name, float x, float y)
    {
        Build b = ready(name, x, y);
        click("Hire");
        click("Yes");
        Host.wait(b.actionTime + 0.1f);
        return b;
    }
}
