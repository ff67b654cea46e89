// The host's part that the Unity player would do: loads the scene, feeds input, runs frames and prints what they drew.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// One frame advances the engine by 1/30 s. The wait command turns seconds into frames with it,
    /// so 1 second runs RoundToInt(30) = 30 frames.
    /// </summary>
    public const float frameTime = 1f / 30f;
    public static GameObject scene;
    private static int soundsSeen;
    private static int urlsSeen;

    /// <summary>
    /// Must run before every other member, because it sets the scene and zeroes the news cursors.
    /// The data folder is created here so that the save coroutine's file write has a directory to
    /// write into.
    /// </summary>
    public static GameObject load(int width, int height)
    {
        EngineLoop.Reset();
        Screen.width = width;
        Screen.height = height;
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "shop-game");
        Directory.CreateDirectory(Application.persistentDataPath);
        soundsSeen = 0;
        urlsSeen = 0;
        scene = MainGame.loadScene();
        return scene;
    }

    public static void frame()
    {
        EngineLoop.RunFrame(frameTime);
    }

    public static void wait(float seconds)
    {
        // The frame count is rounded, so 0.05 s gives RoundToInt(1.5) = 2 frames. A zero, tiny or
        // negative value runs none.
        for (int i = Mathf.RoundToInt(seconds / frameTime); i > 0; i--)
            frame();
    }

    public static void click(float x, float y)
    {
        // Callers give y measured down from the top, but the mouse position is stored with y up.
        // At height 800, y = 100 becomes 700.
        Input.SetMouseClick(new Vector3(x, Screen.height - y, 0));
        frame();
        frame();
    }

    /// <summary>
    /// Returns the first drawn item whose whole text, or first line, equals the argument, so
    /// "Shop\n$100" matches "Shop". Returns null when nothing matches.
    /// </summary>
    public static Drawn find(string text)
    {
        foreach (Drawn d in EngineLoop.screen)
        {
            if (d.text == text || d.text.Split('\n')[0] == text)
                return d;
        }
        return null;
    }

    public static bool click(string text)
    {
        Drawn d = find(text);
        if (d == null)
            return false;
        // Clicks the centre of the found item's rect through the coordinate overload.
        click(d.rect.x + d.rect.width / 2, d.rect.y + d.rect.height / 2);
        return true;
    }

    /// <summary>
    /// Each touch phase runs its own frame and one more frame follows, so a drag costs four frames.
    /// Only the Moved phase carries the delta.
    /// </summary>
    public static void drag(float x, float y, float dx)
    {
        touch(x, y, 0, TouchPhase.Began);
        touch(x + dx, y, dx, TouchPhase.Moved);
        touch(x + dx, y, 0, TouchPhase.Ended);
        frame();
    }

    private static void touch(float x, float y, float dx, TouchPhase phase)
    {
        Touch t = new Touch();
        t.position = new Vector2(x, Screen.height - y);
        t.deltaPosition = new Vector2(dx, 0);
        t.phase = phase;
        Input.SetTouch(t);
        frame();
    }

    /// <summary>
    /// Lists every building with its locale name and status, every shopper with the category it
    /// wants, and the preview point only while a build is being placed (buildData set).
    /// </summary>
    public static string world()
    {
        StringBuilder sb = new StringBuilder();
        foreach (Build b in UnityEngine.Object.FindObjectsOfType<Build>())
            sb.AppendLine("building " + b.properties.id + " " + MainGame.locale.gameplay.general.builds.stores[b.properties.id] + " " + b.buildStatus + " at " + point(b.transform.position));
        foreach (People p in UnityEngine.Object.FindObjectsOfType<People>())
            sb.AppendLine("shopper wants " + p.interesting + (p.entering ? " (inside)" : "") + " at " + point(p.thisTransform.position));
        ConstructManager construct = scene.GetComponent<ConstructManager>();
        if (construct.buildData != null)
            sb.AppendLine("preview at " + point(construct.previewPoint));
        return sb.ToString();
    }

    private static string point(Vector3 world)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(world);
        // Flips y back to top-down, so printed positions can be passed straight to click X Y.
        return Mathf.RoundToInt(p.x) + "," + Mathf.RoundToInt(Screen.height - p.y);
    }

    public static string screen()
    {
        StringBuilder sb = new StringBuilder();
        foreach (Drawn d in EngineLoop.screen)
        {
            // Buttons with empty text are left out of the listing.
            if (d.kind == "button" && d.text == string.Empty)
                continue;
            // The kind is padded to 7 characters, newlines in the text are escaped as \n, and
            // position and size are rounded to whole pixels.
            sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0,-7} {1} @{2},{3} {4}x{5}", d.kind, "\"" + d.text.Replace("\n", "\\n") + "\"", Mathf.RoundToInt(d.rect.x), Mathf.RoundToInt(d.rect.y), Mathf.RoundToInt(d.rect.width), Mathf.RoundToInt(d.rect.height)));
        }
        return sb.ToString();
    }

    /// <summary>
    /// The two cursors make each call report only sounds and URLs added since the previous call.
    /// The level line has no cursor and repeats on every call once a level is requested.
    /// </summary>
    public static string news()
    {
        StringBuilder sb = new StringBuilder();
        for (; soundsSeen < AudioSource.played.Count; soundsSeen++)
            sb.AppendLine("sound: " + AudioSource.played[soundsSeen]);
        for (; urlsSeen < Application.openedURLs.Count; urlsSeen++)
            sb.AppendLine("url opened: " + Application.openedURLs[urlsSeen]);
        if (Application.requestedLevel >= 0)
            sb.AppendLine("level loaded: " + Application.requestedLevel);
        return sb.ToString();
    }

    public static string execute(string line)
    {
        // rest is everything after the command word, so "click Buy now" looks up the text "Buy
        // now". "click 10 20" takes the coordinate form only when there are exactly two numeric
        // words.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return string.Empty;
        float x, y, dx;
        string rest = line.Trim().Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "click":
                if (words.Length == 3 && parse(words[1], out x) && parse(words[2], out y))
                    click(x, y);
                else if (!click(rest))
                    return "nothing drawn reads \"" + rest + "\"\n";
                break;
            case "drag":
                if (words.Length != 4 || !parse(words[1], out x) || !parse(words[2], out y) || !parse(words[3], out dx))
                    return "usage: drag X Y DX\n";
                drag(x, y, dx);
                break;
            case "wait":
                if (words.Length != 2 || !parse(words[1], out x))
                    return "usage: wait SECONDS\n";
                wait(x);
                break;
            // world returns only the world listing. Other successful commands return the screen
            // listing followed by news, and an unknown word returns the command list.
            case "world":
                return world();
            default:
                return "commands: click X Y | click TEXT | drag X Y DX | wait SECONDS | world\n";
        }
        return screen() + news();
    }

    private static bool parse(string s, out float v)
    {
        // The invariant culture makes "0.5" parse the same under any system locale.
        return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v);
    }
}
