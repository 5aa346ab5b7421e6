// Stand-in for the game engine (UnityEngine), not the engine itself: time, screen, input, scenes,
// the log, PlayerPrefs (kept in a plain text file) and WWW downloads. The start sets what a phone
// would give (screen size, touches, the back key) through the few members marked as its own.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeScale = 1f;
        public static float maximumDeltaTime = 1f / 3f;

        // Game time moves by the frame's length, capped by maximumDeltaTime and scaled by timeScale.
        internal static void Advance()
        {
            deltaTime = Math.Min(Engine.FrameLength, maximumDeltaTime) * timeScale;
            time += deltaTime;
            realtimeSinceStartup += Engine.FrameLength;
        }

        internal static void Reset()
        {
            time = deltaTime = realtimeSinceStartup = 0f;
            timeScale = 1f;
            maximumDeltaTime = 1f / 3f;
        }
    }

    public static class Screen
    {
        public static int width = 480;
        public static int height = 800;
    }

    public static class Input
    {
        static bool s_Held, s_Down, s_Up;
        static KeyCode s_Key;

        public static Vector3 mousePosition { get; private set; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_Down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_Up; }
        public static bool GetMouseButton(int button) { return button == 0 && s_Held; }
        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == s_Key; }

        // The start's own: where the finger is for the next frame, and whether it touches.
        public static void Feed(Vector3 position, bool touching)
        {
            mousePosition = position;
            s_Down = touching && !s_Held;
            s_Up = !touching && s_Held;
            s_Held = touching;
        }

        // The start's own: a key pressed in the next frame.
        public static void FeedKey(KeyCode key) { s_Key = key; }

        internal static void EndFrame()
        {
            s_Down = s_Up = false;
            s_Key = KeyCode.None;
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) { Engine.RequestLevel(index); }
        public static void LoadLevel(string name) { Engine.RequestLevel(name); }
        public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
        public static void Quit()
        {
            Console.WriteLine("application quit");
            Engine.QuitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class RenderSettings
    {
        public static Color ambientLight = Color.white;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
        static string s_File;

        // The start's own: keeps the prefs in FILE (read now, written at each change); null keeps
        // them in memory only.
        public static void Open(string file)
        {
            s_File = file;
            s_Values.Clear();
            if (file == null || !File.Exists(file)) return;
            foreach (string[] f in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(f => f.Length == 3))
                s_Values[f[0]] = f[1] == "float" ? (object)float.Parse(f[2], CultureInfo.InvariantCulture) : int.Parse(f[2], CultureInfo.InvariantCulture);
        }

        public static bool HasKey(string key) { return s_Values.ContainsKey(key); }
        public static int GetInt(string key) { return s_Values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return s_Values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }

        static void Set(string key, object value)
        {
            s_Values[key] = value;
            if (s_File == null) return;
            File.WriteAllLines(s_File, s_Values.Select(p => p.Key + "\t" + (p.Value is float ? "float" : "int") + "\t"
                + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }

    // Fetches the address for real (http, https or file) when it is made.
    public class WWW
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public string text { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return true; } }

        public WWW(string url)
        {
            try
            {
                Uri uri = new Uri(url);
                if (uri.IsFile)
                    text = File.ReadAllText(uri.LocalPath);
                else
                {
                    HttpResponseMessage response = s_Client.GetAsync(uri).GetAwaiter().GetResult();
                    text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }
}

namespace UnityEngine.Networking
{
    // Only so that parseJSON.cs's "using UnityEngine.Networking;" resolves; nothing calls it.
    public class UnityWebRequest { }
}
