/*
 * Holds global state (locale, money, day hours) and builds the game scene. createScene loads the
 * locale and sets money and the clock first, because ConstructManager.Awake reads the locale. It
 * adds every manager to an inactive Game object, fills the UI's public GUISkin and Image2D fields
 * by reflection and creates one sound clip per FxType name. loadScene then activates the object,
 * which runs the components' Awake.
 */
using UnityEngine;
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

public static class MainGame
{
    public static Locale locale;
    public static int globalMoney;
    /// <summary>
    /// These two hours bound the day as [6, 18), which Build.isOpen uses.
    /// </summary>
    public static int morningHour = 6;
    public static int sunshineHour = 18;

    // Placeholder sizes: "prefix*suffix width height", first match wins, 64x64 otherwise.
    private static readonly string[] imageSizes =
    {
        "menuBarBackgroundTexture 1280 200", "menuBarLineTexture 1 180", "menuBar*Texture 180 56",
        "menuBuildModeButton* 150 40", "menuBuildModeLeftTexture 40 100", "menuBuildModeRightTexture 40 100",
        "menuBuildModeBackBuild* 120 100", "menuBuildModeFrontBuild 120 45", "icoMenuBM* 24 24",
        "menuBuildSelectedinfo 130 40", "menuBuildSelectedAlert 20 20", "menuBuildSelectedCollect 130 40", "menuBuildSelected*Button 200 55",
        "buildButton* 80 80", "*ButtonTexture 120 130", "settings* 120 130", "timerBoxBackgroundTexture 260 180", "timerBoxSunTexture 40 40", "timerBuxMoonTexture 40 40",
        "menuChatbackground 400 100", "boxesUpgradeBackground 400 320", "boxes*Title 400 50", "boxesClose 30 30",
        "boxesInfoActionButton 180 60", "boxesUpgradeButton 120 60", "alertBackground* 420 260",
        "alert*Texture 110 50", "missionsBackground 640 420", "missionsClose 40 40", "missionsLeft 50 50",
        "missionsRight 50 50", "tutorialBackground 700 420", "tutorialButton* 180 50", "backgroundResearch 380 60"
    };

    public static GameObject loadScene()
    {
        GameObject scene = createScene();
        scene.SetActive(true);
        return scene;
    }

    // Everything the scene holds before it starts, so an inspector field can still be changed before Awake.
    public static GameObject createScene()
    {
        using (StringReader reader = new StringReader(Resources.Load<TextAsset>("locale_en").text))
        {
            locale = (Locale)new XmlSerializer(typeof(Locale)).Deserialize(reader);
        }
        globalMoney = 10000;
        TimerManager.hour = 8;
        TimerManager.day = 1;
        TimerManager.weekday = 1;
        TimerManager.month = 3;
        TimerManager.year = 2026;

        GameObject scene = new GameObject("Game");
        // While the object is inactive, AddComponent defers Awake. Components that look each other
        // up with GetComponent in Awake therefore find all their siblings once the scene is
        // activated.
        scene.SetActive(false);
        scene.AddComponent<GameManager>();
        AudioManager audio = scene.AddComponent<AudioManager>();
        scene.AddComponent<AudioSource>();
        scene.AddComponent<InfoManager>();
        scene.AddComponent<BuildManager>();
        scene.AddComponent<ConstructManager>();
        scene.AddComponent<ResearchManager>();
        scene.AddComponent<TimerManager>();
        UserInterface ui = scene.AddComponent<UserInterface>();

        // Only public instance fields of these two types are filled, each from its own field name;
        // all other fields keep their defaults.
        foreach (FieldInfo field in typeof(UserInterface).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.FieldType == typeof(GUISkin))
            {
                field.SetValue(ui, createSkin(field.Name));
            }
            else if (field.FieldType == typeof(Image2D))
            {
                field.SetValue(ui, createImage(field.Name));
            }
        }
        ui.resizable = new UserInterface.GUISkinResize[0];

        // The clips are created in enum order and named after the enum names, so AudioManager's
        // index by FxType picks the matching clip.
        string[] fxNames = Enum.GetNames(typeof(AudioManager.FxType));
        audio.fx = new AudioClip[fxNames.Length];
        for (int i = 0; i < fxNames.Length; i++)
            audio.fx[i] = new AudioClip { name = fxNames[i] };

        return scene;
    }

    private static GUISkin createSkin(string name)
    {
        // The eleven custom styles are named "0" to "10".
        GUISkin skin = new GUISkin { name = name, label = new GUIStyle(), button = new GUIStyle(), customStyles = new GUIStyle[11] };
        for (int i = 0; i < skin.customStyles.Length; i++)
            skin.customStyles[i] = new GUIStyle { name = i.ToString() };
        return skin;
    }

    private static Image2D createImage(string name)
    {
        int width = 64;
        int height = 64;
        // A pattern without * must equal the name exactly, case included. A pattern with * matches
        // by prefix and suffix, ignoring case; an empty prefix, as in "*ButtonTexture", checks
        // only the suffix. "menuBarLineTexture" hits its own entry first and gets 1x180, while
        // "menuBarMoneyTexture" falls through to "menuBar*Texture" and gets 180x56.
        foreach (string entry in imageSizes)
        {
            string[] parts = entry.Split(' ');
            string[] pattern = parts[0].Split('*');
            string suffix = pattern.Length > 1 ? pattern[1] : string.Empty;
            bool match = pattern.Length > 1
                ? name.StartsWith(pattern[0], StringComparison.OrdinalIgnoreCase) && name.EndsWith(suffix, StringComparison.OrdinalIgnoreCase)
                : name == pattern[0];
            if (match)
            {
                width = int.Parse(parts[1]);
                height = int.Parse(parts[2]);
                break;
            }
        }
        Texture2D texture = new Texture2D(width, height) { name = name };
        return new Image2D { texture = texture, width = width, height = height };
    }
}
