// The game's scenes, built in code from the real classes with the fields wired that the scripts
// read, as the engine's scene files would. Textures and clips are blank placeholders with names.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// These indices must match the ones passed to RegisterScene below. Indices 0 and 1 are the
    /// loading and splash scenes.
    /// </summary>
    public const int MainScene = 2, Arcade = 3, Tournament = 4;

    // The scripts load the game scenes by name: the arcade scene is the one LaunchScreen.LoadIOS
    // loads, the tournament scene the one MainSceneScript.LoadScene loads.
    public static readonly string ArcadeName = NameLoadedBy(typeof(LaunchScreen), "LoadIOS");
    public static readonly string TournamentName = NameLoadedBy(typeof(MainSceneScript), "LoadScene");

    /// <summary>
    /// The method reads its target's body as bytes and takes the four bytes after the first 0x72
    /// byte as a little-endian token. It resolves that token to a string through the method's own
    /// module. Only non-public instance methods are searched, so a public or static method makes
    /// GetMethod return null and the type fails to initialise.
    /// </summary>
    static string NameLoadedBy(Type type, string method)
    {
        MethodInfo m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
        byte[] il = m.GetMethodBody().GetILAsByteArray();
        return m.Module.ResolveString(BitConverter.ToInt32(il, Array.IndexOf(il, (byte)0x72) + 1));
    }

    // adsConfig: the remote ads-settings link for the loading scene; null keeps the code's own.
    public static void Register(string adsConfig)
    {
        // Builders are passed as delegates, not called here, so each scene is built only when its
        // index is loaded. The lambda keeps adsConfig for that later call.
        Engine.RegisterScene(0, "Loading", () => Loading(adsConfig));
        Engine.RegisterScene(1, "Splash", Splash);
        Engine.RegisterScene(MainScene, "MainScene", Menu);
        // Arcade and tournament share one builder. They differ only in the flag, and they are
        // registered under the names their own scripts load.
        Engine.RegisterScene(Arcade, ArcadeName, () => Game(false));
        Engine.RegisterScene(Tournament, TournamentName, () => Game(true));
    }

    static void Loading(string adsConfig)
    {
        LoadingSceneTest loading = Add<LoadingSceneTest>(Obj("LoadingSceneTest"));
        // A null adsConfig falls back to the link GameAdsHandler already holds.
        loading._GameLink = adsConfig ?? GameAdsHandler.Instance._GameLink;
        loading._PlayerPrefRemoveAds = "IsAdsRemoved";
    }

    static void Splash()
    {
        LaunchScreen launch = Add<LaunchScreen>(Obj("LaunchScreen"));
        launch._LoadingIOS = Tex("LoadingIOS");
        launch._LoadingAndroid = Tex("LoadingAndroid");
        // A null screen makes the loading page a root object, not a child of any screen.
        launch.LoadingPage = Image(null, "LoadingPage", 0.5f, 0.5f);
        Add<FirebaseHandler>(Obj("FirebaseHandler"))._eFireBaseStates = FirebaseHandler.eFireBaseStates.GameLaunch;
    }

    // MainScene: the mode menu.
    static void Menu()
    {
        GameSceneHandler mode = Add<GameSceneHandler>(Obj("GameSceneHandler"));
        mode._eGameStates = GameSceneHandler.eGameStates.NormalMode;
        // Ads are allowed on the menu, as in arcade; the game builder turns them off only for the
        // tournament.
        mode._AdsEnable = true;
        Add<FentaNorHandler>(Obj("FentaNorHandler"))._LoadingImage = LoadingImage();
        GameManager manager = Add<GameManager>(Obj("GameManager"));
        manager._ButtonClick = Clip("ButtonClick");
        SoundManager();
        Add<screenTransition>(Obj("ScreenTransition"));

        MainSceneScript menu = ScreenPrefab<MainSceneScript>("MyMainPage", out GameObject page);
        menu.buttonPressClip = Clip("ButtonPress");
        menu.onGameStartClip = Clip("GameStart");
        menu._MoreGamesButton = Button(page, "MoreGames", 0.5f, 0.9f);
        Button(page, "ArcadeMode", 0.5f, 0.8f);
        Button(page, "MultiplayerMode", 0.5f, 0.72f);
        Button(page, "StatsButton", 0.5f, 0.64f);
        Button(page, "HelpButton", 0.5f, 0.56f);
        menu._SoundButton = Button(page, "SoundButton", 0.5f, 0.48f);
        // The sound image is the button's own GUITexture, so swapping its texture changes the
        // button itself.
        menu._SoundImage = menu._SoundButton.GetComponent<GUITexture>();
        // TutorialsOn and TutorialsOff sit at the same spot; which of the two shows is left to the
        // script.
        menu._TutorialsOn = Button(page, "TutorialsOn", 0.5f, 0.4f).gameObject;
        menu._TutorialsOff = Button(page, "TutorialsOff", 0.5f, 0.4f).gameObject;
        menu._GameCenter = Image(page, "GameCenter", 0.2f, 0.64f);
        menu._HelpImage = Image(page, "HelpImage", 0.2f, 0.56f);
        menu._ImageArr = new[] { Tex("Help") };
        menu._SoundImageNormal = new[] { Tex("SoundOn"), Tex("SoundOff") };
        menu._SoundImagePressed = new[] { Tex("SoundOnPressed"), Tex("SoundOffPressed") };

        // The first screen is found by name, and "MyMainPage" is the name the page prefab was
        // given above. The tutorial pages are new objects built for this scene.
        manager._ScreenManager = Screens("MyMainPage", page, TutorialPage1(), TutorialPage2());
    }

    // The arcade scene and the tournament scene: one builder, two modes.
    static void Game(bool tournament)
    {
        // Each object below comes in two variants: tournament picks the FentaNor mode, the
        // M_Sports state and the Fentanor Firebase state, and arcade picks the others.
        Add<GameHandlerScript>(Obj("GameHandler"))._GameModes = tournament ? GameHandlerScript.GameModes.FentaNor : GameHandlerScript.GameModes.Arcade;
        GameSceneHandler mode = Add<GameSceneHandler>(Obj("GameSceneHandler"));
        mode._eGameStates = tournament ? GameSceneHandler.eGameStates.M_Sports_Mode : GameSceneHandler.eGameStates.NormalMode;
        // Ads are off in the tournament and on in arcade.
        mode._AdsEnable = !tournament;
        Add<FirebaseHandler>(Obj("FirebaseHandler"))._eFireBaseStates = tournament ? FirebaseHandler.eFireBaseStates.FentanorMainMenu : FirebaseHandler.eFireBaseStates.MelvinorMainMenu;
        Add<FentaNorHandler>(Obj("FentaNorHandler"))._LoadingImage = LoadingImage();
        GameManager manager = Add<GameManager>(Obj("GameManager"));
        manager._ButtonClick = Clip("ButtonClick");
        StatusOfGame status = Add<StatusOfGame>(Obj("StatusOfGame"));
        ScoreManager score = Add<ScoreManager>(Obj("ScoreManager"));

        // The camera sits at z -25. Its MainCamera tag is what lets Camera.main, which Show uses
        // to place birds and eggs on screen, find it.
        GameObject camera = Obj("Main Camera", null, new Vector3(0f, 2f, -25f));
        camera.tag = "MainCamera";
        Add<Camera>(camera);
        // A flat 2000 by 2000 box stands at z 150, beyond the ground and the generation points.
        Add<BoxCollider>(Obj("Backdrop", null, new Vector3(0f, 0f, 150f))).size = new Vector3(2000f, 2000f, 1f);
        // The ground is tagged so scripts can tell it from other colliders. Its 400 by 200 box is
        // centred at z 40, so it spans z -60 to 140 at height -3.5.
        GameObject ground = Obj("Ground", null, new Vector3(0f, -3.5f, 40f));
        ground.tag = "Ground";
        Add<BoxCollider>(ground).size = new Vector3(400f, 1f, 200f);

        // The eggs, each with its cracked egg.
        GameObject liquid = Prefab("EggLiquid");
        liquid.tag = "CrackEgg";
        Add<GUITexture>(liquid).texture = Tex("EggLiquid");
        liquid.transform.localScale = new Vector3(0.2f, 0.1f, 1f);
        string[] colours = { "Red", "Blue", "White", "Green", "Pink" };
        GameObject[] eggs = new GameObject[5], cracked = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // The eggs are spaced 2.5 apart along x: i = 0 gives -5, i = 2 gives 0 and i = 4 gives
            // 5.
            eggs[i] = Obj("Egg" + colours[i], null, new Vector3(-5f + 2.5f * i, 0f, 0f));
            eggs[i].tag = "Egg";
            Add<SphereCollider>(eggs[i]).radius = 1f;
            // The cracked egg at index i has the same colour as the egg at index i, so the two
            // arrays stay in step.
            cracked[i] = Prefab("CrackedEgg" + colours[i]);
            cracked[i].tag = "CrackEgg";
            CrackedEggs crack = Add<CrackedEggs>(cracked[i]);
            crack._crackSound = Clip("Crack");
            crack._eggLiquid = liquid;
        }
        // Only the first egg gets the twoDprojection, aimed at itself.
        Add<twoDprojection>(eggs[0])._target = eggs[0].transform;

        // The birds, the pool they are thrown from and the bird that bursts when an egg cracks.
        GameObject died = Prefab("DiedBird");
        Add<Rigidbody>(died);
        AIHitEffect burst = Add<AIHitEffect>(died);
        burst._destroyTime = 1f;
        burst.bodies = new[] { Add<Rigidbody>(Obj("Feather1", died.transform, new Vector3(0.5f, 0f, 0f))), Add<Rigidbody>(Obj("Feather2", died.transform, new Vector3(-0.5f, 0f, 0f))) };
        AIGenerationManager generation = Add<AIGenerationManager>(Obj("AIGenerationManager"));
        string[] birdNames = { "Bird1", "Bird2", "Bird3", "Bird4", "Black1", "Black2" };
        AIManager[] birds = new AIManager[birdNames.Length];
        for (int i = 0; i < birds.Length; i++)
        {
            // Birds start at z -100, behind the camera at -25, and 5 apart in x. Their bodies are
            // kinematic, so physics does not move them.
            GameObject bird = Obj(birdNames[i], null, new Vector3(5f * i, 0f, -100f));
            bird.tag = "AI";
            Add<Rigidbody>(bird).isKinematic = true;
            Add<SphereCollider>(bird).radius = 2f;
            birds[i] = Add<AIManager>(bird);
            // i % 3 == 2 holds only for i = 2 and 5, so Bird3 and Black2 are FAST and the other
            // four are NORMAL.
            birds[i]._typeOfAI = i % 3 == 2 ? AIManager._aiType.FAST : AIManager._aiType.NORMAL;
            birds[i]._myAnimation = Add<Animation>(bird);
            // Every bird shares the same cracked-egg array, dead-bird prefab, score manager and
            // generation manager.
            birds[i]._CrackedEgg = cracked;
            birds[i]._diedAI = died;
            birds[i]._scoreManager = score;
            birds[i]._myGenerationManager = generation;
        }
        generation._angle = 20f;
        // The pool keeps the same order as birdNames. _aiList and _targetList start empty, and
        // Show relies on _aiList to tell thrown birds from waiting ones.
        generation._ai = Array.ConvertAll(birds, b => b.gameObject);
        generation._aiList = new List<GameObject>();
        generation._targetList = new List<GameObject>();
        generation._aiTargets = eggs;
        generation._aiTarget = Obj("AITarget").transform;
        // Three throw points are set: left and right at z 60, centre at z 70, all at height 0.
        generation._generationPoints = new[] { Point(-15f, 60f), Point(0f, 70f), Point(15f, 60f) };

        AIGenerationFrequency frequency = Add<AIGenerationFrequency>(Obj("AIGenerationFrequency"));
        frequency._aiGenerationManager = generation;
        frequency._scoreManager = score;
        frequency._aiGenerationLevels = new AIGenerationTimeSets[7];
        for (int i = 0; i < 7; i++)
            frequency._aiGenerationLevels[i] = new AIGenerationTimeSets { _name = "Level" + (i + 1), _minimumDelay = 2.5f - 0.3f * i, _maximumDelay = 3.5f - 0.35f * i, _duration = 10f + 5f * i };

        // Super flicks: the manager, the two flicks, the progress bar, the trail and the icons.
        GameObject powerUps = Obj("PowerUpsManager");
        SuperFlickManager superFlick = Add<SuperFlickManager>(Obj("SuperFlick", powerUps.transform));
        FlickController flick = Add<FlickController>(Obj("FlickController"));
        flick._scoreManager = score;
        flick._swipeDistance = 30f;
        flick._onFlickBirdSound = Clip("FlickBird");
        flick._blackBirdSound = Clip("BlackBird");
        FlickOnPowerUp powerFlick = Add<FlickOnPowerUp>(Obj("FlickOnPowerUp"));
        powerFlick._scoreManager = score;
        powerFlick._blackBirdSound = Clip("BlackBird");
        powerFlick.flickClip = Clip("FlickBird");
        // The power-up flick starts disabled. SuperFlickManager holds both flicks, so switching
        // between them is left to it.
        powerFlick.enabled = false;
        // The progress board also starts at z -100, out of play. It has a 5 s total duration, and
        // its lifeBar field is the renderer on the board itself.
        GameObject ironBoard = Obj("IronBoard", null, new Vector3(0f, 0f, -100f));
        CircularProgressBar bar = Add<CircularProgressBar>(ironBoard);
        bar._fTotalDuration = 5f;
        bar.lifeBar = Add<Renderer>(ironBoard);
        bar._superFlickManager = superFlick;
        GameObject lifeBar = Obj("LifeBar", ironBoard.transform);
        Add<Renderer>(lifeBar);
        Add<LifeBar>(lifeBar);
        TrailTest trail = Add<TrailTest>(Obj("Trail"));
        trail.mainCamera = camera.transform;
        trail._defaultTrail = Tex("DefaultTrail");
        trail._powerUpTrail = Tex("PowerUpTrail");
        // The trail renderer sits on the trail's own object, with one texture for normal flicks
        // and one for power-up flicks.
        trail._myTrail = Add<TrailRenderer>(trail.gameObject);
        GUITexture icon = Image(powerUps, "SuperFlickIcon", 0.1f, 0.06f);
        Add<PowerUpIconImanager>(icon.gameObject)._superFlickManager = superFlick;
        GUIText count = Text(powerUps, "SuperFlickCount", 0.2f, 0.06f);
        count.fontSize = 20;
        superFlick._scoreManager = score;
        superFlick._powerUpFlick = powerFlick;
        superFlick._normalFlick = flick;
        superFlick._circularBar = bar;
        // The icon and the count make up the attempts icons.
        superFlick._attemptsIcons = new[] { icon.gameObject, count.gameObject };
        // The icons show once a game starts.
        icon.gameObject.SetActive(false);
        count.gameObject.SetActive(false);
        superFlick._progressBar = ironBoard.transform;
        superFlick._trailManager = trail;
        Add<PowerUpsHandler>(Obj("PowerUpsHandler"))._superFlickManager = superFlick;
        Add<TapForPowerUps>(Obj("TapForPowerUps"))._superFlickManager = superFlick;
        // The slow-motion power-up is a prefab with a 1.5 radius collider, its own swipe distance
        // and a spinning child. It is the only icon in the creation list, and the list has one
        // spawn point at (0, 3, 40).
        GameObject slowMotion = Prefab("SlowMotion");
        Add<SphereCollider>(slowMotion).radius = 1.5f;
        Add<SlowMotionIcon>(slowMotion)._speed = 5f;
        Add<PowerUpCollectControls>(slowMotion)._swipeDistance = 30f;
        Add<RotateObjectHandler>(Obj("Spinner", slowMotion.transform));
        PowerUpsCreationManager creation = Add<PowerUpsCreationManager>(Obj("PowerUpsCreationManager"));
        creation._aiGenerationFrequency = frequency;
        creation._powerUpIcons = new[] { slowMotion };
        creation._generationPoints = new[] { Obj("PowerUpPoint", null, new Vector3(0f, 3f, 40f)).transform };

        score._superFlickManager = superFlick;
        // Each tier gets its own pair of popups, and each ScorePopup call makes a new prefab with
        // its own texture named after it.
        score._normalScoreTexture = new[] { ScorePopup("Score100"), ScorePopup("Score150") };
        score._doubleScoreTexture = new[] { ScorePopup("Score200"), ScorePopup("Score250") };
        score._tripleScoreTexture = new[] { ScorePopup("Score300"), ScorePopup("Score350") };
        score._fourScoreTexture = new[] { ScorePopup("Score400"), ScorePopup("Score450") };
        score._doubleMultiPlier = ScorePopup("Multiplier2");
        score._tripleMultiPlier = ScorePopup("Multiplier3");
        score._fourMultiPlier = ScorePopup("Multiplier4");

        SoundManager();
        Add<VideoAddsScript>(Obj("VideoAddsScript"));
        Add<Receiver>(Obj("Receiver"))._superFlickManager = superFlick;

        // The first screen is again found by the name "MyMainPage", which HomePage gives its
        // prefab. Every screen is built fresh, including the tutorials and the four counters.
        ScreenManager screens = Screens("MyMainPage", HomePage(tournament), InGame(), PauseScreen(), GameOverScreen(), Revive(),
            Counter("CounterScreen3"), Counter("CounterScreen2"), Counter("CounterScreen1"), Counter("CounterScreenGo"),
            TutorialPage1(), TutorialPage2(), TutorialMain(), TournamentPauseScreen(), TournamentGameOverScreen(), Settings(), AreYouSure());
        manager._ScreenManager = screens;
        // StatusOfGame is wired last, after the screen manager exists, so each of its fields has
        // an object to point to.
        Add<PauseOnAdds>(Obj("PauseOnAdds"))._screenManager = screens;
        status._screenManager = screens;
        status._scoreManager = score;
        status._superFlickManager = superFlick;
        status._aiGenerationManager = generation;
        status._aiLevelManager = frequency;
        status._aiManager = birds;
    }

    static GameObject HomePage(bool tournament)
    {
        MyHomeScreenManager home = ScreenPrefab<MyHomeScreenManager>("MyMainPage", out GameObject page);
        home.buttonPressClip = Clip("ButtonPress");
        home.onGameStartClip = Clip("GameStart");
        home._PlayTexture = Tex("Play");
        home._MoreGamesButton = Button(page, "MoreGames", 0.5f, 0.9f);
        home._PlayBtn = Button(page, "PlayButton", 0.5f, 0.8f).GetComponent<GUITexture>();
        home.PlayBtn = home._PlayBtn.gameObject;
        // The play button's alpha swings between 0.3 and 0.7 in steps of 0.02.
        MyPingPongValue pulse = Add<MyPingPongValue>(home.PlayBtn);
        pulse.changeSpeed = 0.02f;
        pulse.minAlpha = 0.3f;
        pulse.maxAlpha = 0.7f;
        Button(page, "StatsButton", 0.5f, 0.72f);
        home.HelpBtn = Button(page, "HelpButton", 0.5f, 0.64f).gameObject;
        home.SoundBtn = Button(page, "SoundButton", 0.5f, 0.56f).gameObject;
        home._BackButton = Button(page, "Back", 0.5f, 0.48f).gameObject;
        // In the tournament the back button waits for BackButtonEnable.
        home._BackButton.GetComponent<GUIItemButton>().enabled = !tournament;
        home._TutorialsOn = Button(page, "TutorialsOn", 0.5f, 0.4f).gameObject;
        home._TutorialsOff = Button(page, "TutorialsOff", 0.5f, 0.4f).gameObject;
        home._GameCenter = Image(page, "GameCenter", 0.2f, 0.72f);
        home._HelpImage = Image(page, "HelpImage", 0.2f, 0.64f);
        home._SoundImage = Image(page, "SoundImage", 0.2f, 0.56f);
        home.SoundImage = home._SoundImage.gameObject;
        home._ImageArr = new[] { Tex("Help") };
        home._SoundImageArr = SoundTextures();
        home.BestScoreText = Text(page, "BestScoreText", 0.4f, 0.2f, "Best").gameObject;
        GUIText best = Text(page, "BestScore", 0.6f, 0.2f);
        // This text is set to show the best score.
        Add<MyHighScore>(best.gameObject)._getHighScore = true;
        Add<FontSizeManager>(best.gameObject);
        home.BestScore = best.gameObject;
        // TestRemoveAds goes on the page itself, and its button is a plain image at the top right.
        Add<TestRemoveAds>(page)._RemoveAdsButton = Image(page, "RemoveAdds", 0.8f, 0.9f).gameObject;
        return page;
    }

    static GameObject InGame()
    {
        MyInGameElements hud = ScreenPrefab<MyInGameElements>("PauseButton", out GameObject screen);
        hud.buttonPressClip = Clip("ButtonPress");
        Button(screen, "PauseButton", 0.1f, 0.95f);
        // The score image and text start at x 1.2, right of the screen's 0 to 1 range, and slide
        // in to 0.9 and 0.875.
        hud._ScoreImage = Image(screen, "ScoreImage", 1.2f, 0.9f);
        Slide(hud._ScoreImage.gameObject, new Vector3(0.9f, 0.9f, 2f));
        hud._ScoreText = Text(screen, "ScoreText", 1.2f, 0.85f, "0");
        hud._ScoreText.fontSize = 24;
        Add<FontSizeManager>(hud._ScoreText.gameObject);
        Slide(hud._ScoreText.gameObject, new Vector3(0.875f, 0.85f, 2f));
        return screen;
    }

    // The score moves onto the screen as the game starts and off it as the game stops.
    static void Slide(GameObject item, Vector3 end)
    {
        // The exit animation ends at the item's start position, read now before anything moves it,
        // so leaving puts the item back off-screen.
        Add<MenuItemEntryAnim>(item)._EndPos = end;
        Add<MenuItemExitAnim>(item)._EndPos = item.transform.position;
    }

    static GameObject PauseScreen()
    {
        MyPauseScreen pause = ScreenPrefab<MyPauseScreen>("PauseScreen", out GameObject screen);
        pause.buttonPressClip = Clip("ButtonPress");
        Button(screen, "ResumeButton", 0.5f, 0.8f);
        Button(screen, "RestartButton", 0.5f, 0.72f);
        Button(screen, "MenuButton", 0.5f, 0.64f);
        // Only the buttons whose fields the script reads are kept. The rest are found by their
        // names.
        pause._Leaderboard = Button(screen, "StatsButton", 0.5f, 0.56f);
        Button(screen, "HelpButton", 0.5f, 0.48f);
        Button(screen, "SoundButton", 0.5f, 0.4f);
        Button(screen, "RemoveAdds", 0.5f, 0.32f);
        pause._PowerUpPurchase = Button(screen, "PowerUpPurchase", 0.5f, 0.24f);
        pause._RemoveAdsButton = Button(screen, "RemoveAdsButton", 0.5f, 0.9f);
        pause._GameCenter = Image(screen, "GameCenter", 0.2f, 0.56f);
        pause._HelpImage = Image(screen, "HelpImage", 0.2f, 0.48f);
        pause._SoundImage = Image(screen, "SoundImage", 0.2f, 0.4f);
        // Pause and game-over screens get HelpOff and HelpOn in that order, while the menu and
        // home page get the single Help texture.
        pause._ImageArr = HelpTextures();
        pause._SoundImageArr = SoundTextures();
        pause.TeleKins = new[] { Text(screen, "TextTelknsLeft", 0.8f, 0.24f).gameObject };
        Add<CheckInApp>(Image(screen, "InAppOffer", 0.8f, 0.32f).gameObject);
        return screen;
    }

    static GameObject GameOverScreen()
    {
        MyGameOverScreen over = ScreenPrefab<MyGameOverScreen>("GameOverScreen2", out GameObject screen);
        over.buttonPressClip = Clip("ButtonPress");
        over.onGameOverSound = Clip("GameOver");
        over.onGameStartClip = Clip("GameStart");
        // Game-over sound is set twice, on the screen script and on a manager that plays it after
        // 1 second.
        GameOverSoundManager sound = Add<GameOverSoundManager>(screen);
        sound._gameOverSound = Clip("GameOver");
        sound.delay = 1f;
        Button(screen, "PlayAgain", 0.5f, 0.72f);
        Button(screen, "MenuButton", 0.5f, 0.64f);
        over._Leaderboard = Button(screen, "StatsButton", 0.5f, 0.56f);
        Button(screen, "HelpButton", 0.5f, 0.48f);
        Button(screen, "SoundButton", 0.5f, 0.4f);
        Button(screen, "RemoveAdds", 0.5f, 0.32f);
        over._PowerUpPurchase = Button(screen, "PowerUpPurchase", 0.5f, 0.24f);
        over._RemoveAdsButton = Button(screen, "RemoveAdsButton", 0.5f, 0.9f);
        over._GameCenter = Image(screen, "GameCenter", 0.2f, 0.56f);
        over._HelpImage = Image(screen, "HelpImage", 0.2f, 0.48f);
        over._SoundImage = Image(screen, "SoundImage", 0.2f, 0.4f);
        over._ImageArr = HelpTextures();
        over._SoundImageArr = SoundTextures();
        over._CurrentScore = Text(screen, "CurrentScore", 0.5f, 0.82f);
        Add<FontSizeManager>(over._CurrentScore.gameObject);
        over.TeleKins = new[] { Text(screen, "TextTelknsLeft", 0.8f, 0.24f).gameObject };
        return screen;
    }

    static GameObject Revive()
    {
        ScreenPrefab<ReviveScript>("Revive", out GameObject screen);
        Button(screen, "FreeVideo", 0.5f, 0.6f);
        Button(screen, "NoThanks", 0.5f, 0.5f);
        Button(screen, "PowerUpPurchase", 0.5f, 0.4f);
        Text(screen, "TextTelknsLeft", 0.8f, 0.4f);
        return screen;
    }

    static GameObject Counter(string name)
    {
        // Each counter shows for 1 second, and its picture takes the screen name without "Screen":
        // "CounterScreen3" gives "Counter3" and "CounterScreenGo" gives "CounterGo".
        ScreenPrefab<CounterScreen>(name, out GameObject screen)._displayTime = 1f;
        Image(screen, name.Replace("Screen", ""), 0.5f, 0.5f);
        return screen;
    }

    static GameObject TutorialPage1()
    {
        ScreenPrefab<TutorialPage1>("TutorialPage1", out GameObject screen).buttonPressClip = Clip("ButtonPress");
        Image(screen, "Tutorial1", 0.5f, 0.6f);
        Button(screen, "NextPage", 0.8f, 0.1f);
        return screen;
    }

    static GameObject TutorialPage2()
    {
        ScreenPrefab<TutorialPage2>("TutorialPage2", out GameObject screen).buttonPressClip = Clip("ButtonPress");
        Image(screen, "Tutorial2", 0.5f, 0.6f);
        Button(screen, "NextPage", 0.8f, 0.1f);
        return screen;
    }

    static GameObject TutorialMain()
    {
        TutorialPage3 page = ScreenPrefab<TutorialPage3>("TutorialMain", out GameObject screen);
        // The third tutorial page is given the page type OnTutorialsPage.
        page._ePageType = TutorialPage3.ePageType.OnTutorialsPage;
        page.buttonPressClip = Clip("ButtonPress");
        page._gamePlayMusic = Clip("GameMusic");
        page.onGameStartClip = Clip("GameStart");
        page._HomePage = Tex("Home");
        page._HomePagePress = Tex("HomePressed");
        page._NextPage = Tex("Next");
        page._NextPagePress = Tex("NextPressed");
        Image(screen, "Tutorial3", 0.5f, 0.6f);
        page._Button = Button(screen, "StartGame", 0.8f, 0.1f).gameObject;
        page._TutorialsOn = Button(screen, "TutorialsOn", 0.3f, 0.1f).gameObject;
        page._TutorialsOff = Button(screen, "TutorialsOff", 0.3f, 0.1f).gameObject;
        return screen;
    }

    static GameObject TournamentPauseScreen()
    {
        FentanorMyPauseScreen pause = ScreenPrefab<FentanorMyPauseScreen>("FentanorPauseScreen", out GameObject screen);
        pause.buttonPressClip = Clip("ButtonPress");
        Button(screen, "ResumeButton", 0.5f, 0.7f);
        Button(screen, "MenuButton", 0.5f, 0.6f);
        Button(screen, "SoundButton", 0.5f, 0.5f);
        pause._SoundImage = Image(screen, "SoundImage", 0.2f, 0.5f);
        pause._SoundImageArr = SoundTextures();
        return screen;
    }

    static GameObject TournamentGameOverScreen()
    {
        FentaNorMyGameOverScreen over = ScreenPrefab<FentaNorMyGameOverScreen>("FentanorGameOverScreen", out GameObject screen);
        over.buttonPressClip = Clip("ButtonPress");
        over._CurrentScore = Text(screen, "CurrentScore", 0.5f, 0.8f);
        Add<FontSizeManager>(over._CurrentScore.gameObject);
        // The replay button shows only when the tournament allows it.
        over._PlayButton = Button(screen, "PlayAgain", 0.5f, 0.6f).gameObject;
        over._PlayButton.SetActive(false);
        Button(screen, "MenuButton", 0.5f, 0.5f);
        return screen;
    }

    // OptOutManager's screen: the microphone opt-out, sound and the privacy policy.
    static GameObject Settings()
    {
        OptOutManager settings = ScreenPrefab<OptOutManager>("Settings", out GameObject screen);
        settings.buttonPressClip = Clip("ButtonPress");
        // The on and off buttons share one spot; which is shown is left to OptOutManager.
        settings._OptOutOn = Button(screen, "OptOutOn", 0.5f, 0.7f).gameObject;
        settings._OptOutoff = Button(screen, "OptOutOff", 0.5f, 0.7f).gameObject;
        Button(screen, "PrivacyPolicy", 0.5f, 0.6f);
        Button(screen, "SoundButton", 0.5f, 0.5f);
        Button(screen, "MenuButton", 0.5f, 0.4f);
        settings._SoundImage = Image(screen, "SoundImage", 0.2f, 0.5f);
        settings._SoundImageArr = SoundTextures();
        return screen;
    }

    // The tournament home's Back asks before leaving the tournament.
    static GameObject AreYouSure()
    {
        ScreenPrefab<MyAreYouSureScreen>("AreYouSure", out GameObject screen);
        Button(screen, "Yes", 0.4f, 0.5f);
        Button(screen, "No", 0.6f, 0.5f);
        return screen;
    }

    static void SoundManager()
    {
        GameObject manager = Obj("SoundManager");
        // The music player gets the menu clip first and the game clip second. The effects player
        // gets Flick then Crack.
        GameObject music = Obj("BackGroungSound2", manager.transform);
        Add<AudioSource>(music);
        Add<MusicPlayer>(music)._BGMusicArray = new[] { Clip("MenuMusic"), Clip("GameMusic") };
        GameObject effects = Obj("SFX", manager.transform);
        Add<AudioSource>(effects);
        Add<SFXPlayer>(effects)._SFXArray = new[] { Clip("Flick"), Clip("Crack") };
    }

    static Transform LoadingImage()
    {
        GameObject loading = Prefab("LoadingImage");
        GUITexture image = Add<GUITexture>(loading);
        image.texture = Tex("Loading");
        // The inset is centred on the position: a 120-pixel square around (0.5, 0.5), the middle
        // of the screen. Each call makes a new prefab.
        image.pixelInset = new Rect(-60f, -60f, 120f, 120f);
        loading.transform.position = new Vector3(0.5f, 0.5f, 0f);
        return loading.transform;
    }

    static GameObject ScorePopup(string name)
    {
        GameObject popup = Prefab(name);
        Add<GUITexture>(popup).texture = Tex(name);
        // Popups are scaled 0.2 by 0.05 and move at speed 0.5 with scale speed 1.
        popup.transform.localScale = new Vector3(0.2f, 0.05f, 1f);
        ScoreTextureMovement movement = Add<ScoreTextureMovement>(popup);
        movement._speed = 0.5f;
        movement._scaleSpeed = 1f;
        return popup;
    }

    static Transform Point(float x, float z) { return Obj("GenerationPoint", null, new Vector3(x, 0f, z)).transform; }
    /// <summary>
    /// Each call makes new textures, so no two screens share one object.
    /// </summary>
    static Texture2D[] SoundTextures() { return new[] { Tex("SoundOn"), Tex("SoundOff") }; }
    static Texture2D[] HelpTextures() { return new[] { Tex("HelpOff"), Tex("HelpOn") }; }

    /// <summary>
    /// Screens are kept in the order given.
    /// </summary>
    static ScreenManager Screens(string first, params GameObject[] screens)
    {
        ScreenManager manager = Add<ScreenManager>(Obj("ScreenManager"));
        manager._firstScreen = first;
        manager._screens = screens;
        return manager;
    }

    /// <summary>
    /// The screen prefab itself holds the manager script, with its items as children.
    /// </summary>
    static T ScreenPrefab<T>(string name, out GameObject screen) where T : GUIItemsManager
    {
        screen = Prefab(name);
        return Add<T>(screen);
    }

    /// <summary>
    /// Unlike Obj, the object is handed to Engine.MakePrefab after it is created.
    /// </summary>
    static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        Engine.MakePrefab(prefab);
        return prefab;
    }

    /// <summary>
    /// The position is set in world space after parenting. Under a parent at the origin it equals
    /// the local position.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, Vector3 position = default(Vector3))
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = position;
        return go;
    }

    static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }
    /// <summary>
    /// Textures are 1 by 1 and carry only a name, which is what Show prints.
    /// </summary>
    static Texture2D Tex(string name) { return new Texture2D(1, 1) { name = name }; }
    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    // A GUI picture 160 by 40 pixels centred at (x, y), in fractions of the screen.
    static GUITexture Image(GameObject screen, string name, float x, float y)
    {
        // With the scale at zero, the size comes only from the inset, not from the screen's size.
        // The inset starts at minus half its width and height, so the 160 by 40 box is centred on
        // the position.
        GUITexture image = Add<GUITexture>(Obj(name, screen == null ? null : screen.transform, new Vector3(x, y, 0f)));
        image.texture = Tex(name);
        image.pixelInset = new Rect(-80f, -20f, 160f, 40f);
        image.transform.localScale = Vector3.zero;
        return image;
    }

    static GUIItemButton Button(GameObject screen, string name, float x, float y)
    {
        // A button is an Image with GUIItemButton added to the same object, so Tap finds it by the
        // image's name.
        return Add<GUIItemButton>(Image(screen, name, x, y).gameObject);
    }

    static GUIText Text(GameObject screen, string name, float x, float y, string text = "")
    {
        // Unlike Image, Text needs a screen, since it reads screen.transform. A null screen
        // throws, and every caller here passes one.
        GUIText label = Add<GUIText>(Obj(name, screen.transform, new Vector3(x, y, 0f)));
        label.text = text;
        label.fontSize = 20;
        return label;
    }
}
