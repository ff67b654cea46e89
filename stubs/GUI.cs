// Stand-in for the Unity engine written for this project: IMGUI that records what is drawn instead of rendering it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Drawn
    {
        public string kind, text, style;
        public Rect rect;
    }

    public class GUIStyle
    {
        public int fontSize;
        public string name;
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle { name = "label" };
        public GUIStyle button = new GUIStyle { name = "button" };
        public GUIStyle[] customStyles = new GUIStyle[0];
    }

    public class GUIContent
    {
        public static GUIContent none = new GUIContent();
        public string text = "";
    }

    public static class GUI
    {
        class Group
        {
            public Rect rect, clip;
            public float layoutY;
        }

        static readonly List<Group> groups = new List<Group>();
        static GUISkin current, fallback;
        static Vector2? click;
        /// <summary>
        /// depth is stored but never read here, so it changes neither draw order nor which
        /// overlapping button takes a click, unlike Unity.
        /// </summary>
        public static int depth;
        public static bool enabled = true;

        public static GUISkin skin
        {
            get => current ?? fallback;
            set => current = value;
        }

        internal static void Reset()
        {
            depth = 0;
            current = null;
            fallback = new GUISkin { name = "default", customStyles = Enumerable.Range(0, 11).Select(i => new GUIStyle { name = "custom" + i }).ToArray() };
            groups.Clear();
            click = null;
        }

        // A touch that ends is the release that IMGUI reads as a click, as Unity's touch-to-mouse events do.
        internal static void BeginFrame()
        {
            Vector2? point = Input.GetMouseButtonDown(0) ? Input.mousePosition : Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended ? Input.GetTouch(0).position : null;
            click = point == null ? null : new Vector2(point.Value.x, Screen.height - point.Value.y);
        }

        internal static void BeginCall()
        {
            current = null;
            groups.Clear();
            Rect all = new Rect(0, 0, Screen.width, Screen.height);
            groups.Add(new Group { rect = all, clip = all });
        }

        static Group Top => groups[groups.Count - 1];

        public static void BeginGroup(Rect position)
        {
            Rect r = new Rect(Top.rect.x + position.x, Top.rect.y + position.y, position.width, position.height);
            Rect c = Top.clip;
            float x = Math.Max(r.x, c.x), y = Math.Max(r.y, c.y);
            float w = Math.Min(r.x + r.width, c.x + c.width) - x, h = Math.Min(r.y + r.height, c.y + c.height) - y;
            groups.Add(new Group { rect = r, clip = new Rect(x, y, Math.Max(w, 0), Math.Max(h, 0)) });
        }

        public static void EndGroup()
        {
            if (groups.Count > 1)
            {
                groups.RemoveAt(groups.Count - 1);
            }
        }

        static bool Record(string kind, Rect position, string text, out Rect abs, GUIStyle style = null)
        {
            abs = new Rect(Top.rect.x + position.x, Top.rect.y + position.y, position.width, position.height);
            Rect c = Top.clip;
            if (c.width <= 0 || c.height <= 0 || abs.x >= c.x + c.width || abs.x + abs.width <= c.x || abs.y >= c.y + c.height || abs.y + abs.height <= c.y)
            {
                return false;
            }
            EngineLoop.screen.Add(new Drawn { kind = kind, text = text ?? "", rect = abs, style = style?.name });
            return true;
        }

        public static bool Button(Rect position, GUIContent content) => Button(position, content.text, null);
        public static bool Button(Rect position, string text) => Button(position, text, null);

        /// <summary>
        /// A button fires on the frame the click or touch end arrives. Unity requires a press and
        /// release on the button.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            if (!Record("button", position, text, out Rect abs, style) || !enabled || click == null || !abs.Contains(click.Value) || !Top.clip.Contains(click.Value))
            {
                return false;
            }
            click = null;
            return true;
        }

        public static void Label(Rect position, string text) => Record("label", position, text, out _);
        public static void Label(Rect position, string text, GUIStyle style) => Record("label", position, text, out _, style);

        public static void DrawTexture(Rect position, Texture image)
        {
            if (image != null)
            {
                Record("texture", position, image.name, out _);
            }
        }

        /// <summary>
        /// Each layout label takes a fixed 20-pixel row across the full group width. Unity sizes it
        /// from the style and text.
        /// </summary>
        internal static void LayoutLabel(string text, GUIStyle style)
        {
            Label(new Rect(0, Top.layoutY, Top.rect.width, 20), text, style);
            Top.layoutY += 20;
        }
    }

    public static class GUILayout
    {
        public static void Label(string text) => GUI.LayoutLabel(text, null);
        public static void Label(string text, GUIStyle style) => GUI.LayoutLabel(text, style);
    }
}
