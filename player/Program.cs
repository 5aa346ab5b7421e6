// The start: registers the scenes, loads scene 0 and plays the game from typed lines (see README).
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        // Defaults apply when a flag is absent: a null adsConfig lets the loading scene keep the
        // link the code already holds, and the build starts as Free.
        string prefs = "playerprefs.txt", adsConfig = null, build = "Free";
        // Arguments are read as flag and value pairs. A lone trailing flag without a value is
        // skipped, because the loop needs i + 1 inside the array, and any unknown flag prints the
        // usage line and exits with code 2 before the engine is touched.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--prefs") prefs = args[i + 1];
            else if (args[i] == "--ads-config") adsConfig = args[i + 1];
            else if (args[i] == "--build") build = args[i + 1];
            else { Console.Error.WriteLine("usage: player [--prefs FILE] [--ads-config URL] [--build Free|FreeWithAlphonso|Premium|Custom]"); return 2; }
        }
        // The engine is reset and the prefs file opened before any scene exists. The build type is
        // set before scene 0 loads, so it is already in place when that scene's objects start.
        // Enum.Parse throws on a build name that is not a member of eEXTERNAL_Build_Type.
        Engine.Reset();
        PlayerPrefs.Open(prefs);
        ExternalInterfaceHandler.Instance.BuildType = (eEXTERNAL_Build_Type)Enum.Parse(typeof(eEXTERNAL_Build_Type), build);
        Scenes.Register(adsConfig);
        Engine.LoadLevel(0);

        string line;
        // Reading stops when the engine asks to quit or input ends. The quit command returns
        // directly with 0.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            // The switch key is the first word, except after "tournament", where the second word
            // is joined on: "tournament play" becomes one key. A bare "tournament" matches no case
            // and is reported as unknown.
            switch (w[0] + (w.Length > 1 && w[0] == "tournament" ? " " + w[1] : ""))
            {
                // Seconds are parsed with the invariant culture, so "0.5" reads the same on every
                // locale. A missing or bad number throws and ends the run.
                case "wait": Engine.Run(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture)); break;
                case "tap": Tap(w[1]); break;
                case "down":
                case "move": Touch(w); break;
                // Release happens where the last touch was fed, then one frame runs so the scripts
                // see the finger lift.
                case "up": Input.Feed(Input.mousePosition, false); Engine.Step(); break;
                // Whatever follows "key", only Escape is fed.
                case "key": Input.FeedKey(KeyCode.Escape); Engine.Step(); break;
                // No script opens the settings screen (OptOutManager's): this stands for its button.
                case "open": GameManager.instance._ScreenManager.LoadScreen(w[1]); break;
                case "background": Engine.Background(); break;
                case "tournament play": FentaNorHandler.Instance.FentaNorPlay(); break;
                case "tournament shown": FentaNorHandler.Instance.FentaNorShown(); break;
                case "tournament hidden": FentaNorHandler.Instance.FentaNorHidden(); break;
                case "tournament posted": FentaNorHandler.Instance.FentaNorPostScore(); break;
                // The message is every word after "error" joined by single spaces, so runs of
                // spaces in the typed line collapse to one.
                case "tournament error": FentaNorHandler.Instance.FentaNorError(string.Join(" ", w.Skip(2))); break;
                case "show": Show(); break;
                case "quit": return 0;
                default: Console.WriteLine("unknown command: " + line.Trim()); break;
            }
        }
        return 0;
    }

    // The finger touches at pixel X, Y for a frame.
    static void Touch(string[] w)
    {
        // Down and move feed the same pressed point; telling a new touch from a drag is left to
        // whoever reads the input.
        Input.Feed(new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0f), true);
        Engine.Step();
    }

    // Presses and releases over the newest visible GUI item of that name.
    public static void Tap(string name)
    {
        // When several visible items share the name, the last one in the order the search returns
        // is used.
        GUITexture item = Visible<GUITexture>().LastOrDefault(t => t.name == name);
        if (item == null) { Console.WriteLine("no visible item named " + name); return; }
        // The press and the release go to the same centre, and each is followed by its own frame.
        // The scripts therefore see one frame held down and one frame released, instead of both in
        // the same frame.
        Vector3 centre = item.GetScreenRect().center;
        Input.Feed(centre, true);
        Engine.Step();
        Input.Feed(centre, false);
        Engine.Step();
    }

    static T[] Visible<T>() where T : GUIElement
    {
        // Only enabled elements count. Disabled ones, and those on inactive objects that the
        // search skips, are left out of both Tap and Show.
        return ((T[])UnityEngine.Object.FindObjectsOfType(typeof(T))).Where(e => e.enabled).ToArray();
    }

    // What the screen shows: the scene and its light, the open screen, the GUI items, the game and its birds and eggs.
    static void Show()
    {
        Console.WriteLine("scene: " + Engine.LoadedLevelName + ", light " + RenderSettings.ambientLight);
        // Only root objects whose names end in "(Clone)", the names Instantiate gives copies, are
        // listed. The prefab templates built by Scenes are skipped this way, and so are screens
        // already leaving.
        foreach (GUIItemsManager screen in (GUIItemsManager[])UnityEngine.Object.FindObjectsOfType(typeof(GUIItemsManager)))
            if (screen.transform.parent == null && screen.name.EndsWith("(Clone)") && screen.meState != eGUI_ITEMS_MANAGER_STATE.Exiting)
                Console.WriteLine("screen: " + screen.name + " " + screen.meState);
        foreach (GUITexture t in Visible<GUITexture>())
            Console.WriteLine("  " + t.name + " [" + (t.texture == null ? "" : t.texture.name) + "] at " + Pixels(t.GetScreenRect().center));
        foreach (GUIText t in Visible<GUIText>())
            Console.WriteLine("  " + t.name + " \"" + t.text + "\"");
        // Outside the arcade and tournament scenes there is no StatusOfGame, so only the scene and
        // GUI lines are printed.
        if (StatusOfGame.instance == null) return;
        ScoreManager score = StatusOfGame.instance._scoreManager;
        Console.WriteLine("state: " + StatusOfGame.instance._currentState + " score: " + score._currentScore + " x" + score._scoreMultiplier
            + " super flicks: " + PlayerPrefs.GetInt("SuperFlick"));
        AIGenerationManager generation = StatusOfGame.instance._aiGenerationManager;
        // A bird is listed when it is in the pool but not in _aiList and its z is above -10. Pool
        // birds are parked at z -100, so ones that have not been thrown stay hidden.
        foreach (GameObject bird in generation._ai.Where(b => !generation._aiList.Contains(b) && b.transform.position.z > -10f))
            Console.WriteLine("bird " + bird.name + " at " + Pixels(Camera.main.WorldToScreenPoint(bird.transform.position)) + " z " + bird.transform.position.z.ToString("F1"));
        foreach (GameObject egg in generation._targetList)
            Console.WriteLine("egg " + egg.name + " at " + Pixels(Camera.main.WorldToScreenPoint(egg.transform.position)));
    }

    /// <summary>
    /// Math.Round rounds halves to even by default: 2.5 prints as 2 and 3.5 as 4.
    /// </summary>
    static string Pixels(Vector3 p) { return (int)Math.Round(p.x) + " " + (int)Math.Round(p.y); }
}
