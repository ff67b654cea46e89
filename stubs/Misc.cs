// Stand-in for the Unity engine written for this project: time, screen, input, camera, application, resources, audio and textures.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are writable fields fixed at 1280x800 until changed. Unity's Screen size is
        /// read-only and follows the window.
        /// </summary>
        public static int width = 1280;
        public static int height = 800;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static List<Touch> touches = new List<Touch>(), nextTouches = new List<Touch>();
        static bool mouseDown, nextMouseDown;

        public static Vector3 mousePosition { get; private set; }
        public static int touchCount => touches.Count;

        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        public static void SetMouseClick(Vector3 bottomLeftPoint)
        {
            mousePosition = bottomLeftPoint;
            nextMouseDown = true;
        }

        public static void SetTouch(Touch touch) => nextTouches.Add(touch);

        internal static void BeginFrame()
        {
            mouseDown = nextMouseDown;
            nextMouseDown = false;
            touches = nextTouches;
            nextTouches = new List<Touch>();
        }

        internal static void EndFrame()
        {
            mouseDown = false;
            touches.Clear();
        }

        internal static void Reset()
        {
            mousePosition = Vector3.zero;
            mouseDown = nextMouseDown = false;
            touches.Clear();
            nextTouches.Clear();
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get; internal set; }

        /// <summary>
        /// Both conversions return the point unchanged, where Unity projects it through the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Application
    {
        public static string persistentDataPath = Path.GetTempPath();
        public static List<string> openedURLs = new List<string>();
        public static int requestedLevel = -1;

        public static void OpenURL(string url) => openedURLs.Add(url);
        public static void LoadLevel(int index) => requestedLevel = index;
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>
        /// Reads a .xml or else a .txt file from a Resources folder beside the program and gives
        /// only TextAsset, so any other T gives null. Unity loads assets of any type.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            file = File.Exists(file + ".xml") ? file + ".xml" : file + ".txt";
            return File.Exists(file) ? new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } as T : null;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public static List<string> played = new List<string>();

        public void PlayOneShot(AudioClip clip) => played.Add(clip.name);
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }
}
