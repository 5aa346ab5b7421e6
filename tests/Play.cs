// Loads the start's scenes and plays them frame by frame, with empty prefs and the output caught.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    static StringWriter s_Out;

    public static string Log { get { return s_Out.ToString(); } }

    public static void Start(int scene, string adsConfig = null, eEXTERNAL_Build_Type build = eEXTERNAL_Build_Type.Free)
    {
        Engine.Reset();
        NativeDevice.Reset();
        FentaNorConstants._FentaNorMenuLoadCount = 0;
        FentaNorConstants._AdsLoaded = FentaNorConstants._GUILoad = false;
        s_Out = new StringWriter();
        Console.SetOut(s_Out);
        ExternalInterfaceHandler.Instance.BuildType = build;
        Scenes.Register(adsConfig);
        Engine.LoadLevel(scene);
    }

    // A scene with its first screen settled.
    public static void Home(int scene, eEXTERNAL_Build_Type build = eEXTERNAL_Build_Type.Free)
    {
        Start(scene, null, build);
        Wait(0.5f);
    }

    // The arcade or tournament scene with a game running.
    public static void Game(int scene = Scenes.Arcade)
    {
        Home(scene);
        PlayerPrefs.SetInt("Tutorials", 1);
        Program.Tap("PlayButton");
        Wait(0.5f);
    }

    public static void Wait(float seconds) { Engine.Run(seconds); }

    // Opens a screen as the start's "open" does, and lets it start.
    public static void Open(string screen)
    {
        GameManager.instance._ScreenManager.LoadScreen(screen);
        Wait(0.1f);
    }
    public static void Tap(string name) { Program.Tap(name); }

    public static void Key()
    {
        Input.FeedKey(KeyCode.Escape);
        Engine.Step();
    }

    public static void Touch(Vector3 position, bool touching)
    {
        Input.Feed(position, touching);
        Engine.Step();
    }

    public static T Find<T>() where T : Component
    {
        return ((T[])UnityEngine.Object.FindObjectsOfType(typeof(T))).LastOrDefault();
    }

    public static bool Shows(string name) { return GameObject.Find(name) != null; }

    public static AIManager[] Birds { get { return StatusOfGame.instance._aiManager; } }

    // Waits for a bird in flight, not flicked, that the rule picks.
    public static AIManager Bird(Func<AIManager, bool> rule)
    {
        for (int frame = 0; frame < 900; frame++)
        {
            AIManager bird = Birds.FirstOrDefault(b => !b._myGenerationManager._aiList.Contains(b.gameObject) && !b._isFlicked && rule(b));
            if (bird != null) return bird;
            Engine.Step();
        }
        throw new TimeoutException("no bird in flight");
    }

    // Down just below the target, a frame there, then just above it and up: a swipe that ends on it.
    public static void SwipeAcross(Transform target)
    {
        Touch(Camera.main.WorldToScreenPoint(target.position) - new Vector3(0f, 18f, 0f), true);
        Touch(Camera.main.WorldToScreenPoint(target.position) - new Vector3(0f, 18f, 0f), true);
        Touch(Camera.main.WorldToScreenPoint(target.position) + new Vector3(0f, 18f, 0f), true);
        Touch(Input.mousePosition, false);
    }

    // Down on the bird, a frame on it, then away and up.
    public static void Flick(AIManager bird)
    {
        Touch(Camera.main.WorldToScreenPoint(bird.transform.position), true);
        Vector3 on = Camera.main.WorldToScreenPoint(bird.transform.position);
        Touch(on, true);
        Touch(on + new Vector3(0f, 150f, 0f), true);
        Touch(on + new Vector3(0f, 150f, 0f), false);
    }
}
