// One short test for each job of JOBS.md, through the scenes as the start builds them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CJSON;
using UnityEngine;
using Xunit;

/// <summary>
/// JobTests holds one Fact per job, J01 to J19. Each drives the game through the Play and Engine
/// helpers, then checks PlayerPrefs keys, the Play.Log text, the loaded level name and what
/// Play.Shows reports.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Settings writes the given text to one fixed file name in the temporary folder and returns
    /// that file's URI, so a test can hand it to Play.Start as the ads-settings source. Every call
    /// overwrites the previous file, and the text need not be JSON: MenuRuleTests passes an HTML
    /// body through this same helper.
    /// </summary>
    public static string Settings(string json)
    {
        string file = Path.Combine(Path.GetTempPath(), "ads-settings.json");
        File.WriteAllText(file, json);
        // AbsoluteUri gives the path in file-URI form, the same form as the hand-written
        // missing-file URI used in MenuRuleTests.
        return new Uri(file).AbsoluteUri;
    }

    [Fact]
    public void J01_RemoteAdsSettings()
    {
        // With ads false the start must set IsAdsRemoved, PaidVersion and GameAdsStatusUpdate to 1
        // within a wait of 0.1, while the level is still Splash; the home page only appears after
        // a further 1.5, and then without the RemoveAdds button.
        Play.Start(0, Settings("{\"ads\": false}"));
        Play.Wait(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("IsAdsRemoved"));
        Assert.Equal(1, PlayerPrefs.GetInt("PaidVersion"));
        Assert.Equal(1, PlayerPrefs.GetInt("GameAdsStatusUpdate"));
        Assert.Contains("device: Initialize", Play.Log);
        Assert.Equal("Splash", Engine.LoadedLevelName);
        Play.Wait(1.5f);
        Assert.True(Play.Shows("MyMainPage(Clone)"));
        Assert.False(Play.Shows("RemoveAdds"));
    }

    [Fact]
    public void J02_SplashSignInAndLaunchAnalytics()
    {
        // Play.Start(1) is given no settings argument. At 0.5 the launch screen must show the
        // LoadingAndroid texture and the log must hold no SignIn; by 1.1 in total SignIn is logged
        // and the arcade level is loaded.
        Play.Start(1);
        Play.Wait(0.5f);
        Assert.Equal("LoadingAndroid", Play.Find<LaunchScreen>().LoadingPage.texture.name);
        Assert.DoesNotContain("device: SignIn", Play.Log);
        Play.Wait(0.6f);
        Assert.Contains("device: SignIn", Play.Log);
        Assert.Equal(Scenes.ArcadeName, Engine.LoadedLevelName);
        // Reloading level 1 is the second launch: the first-launch success line must stay single
        // while the game-launch success line reaches two.
        Engine.LoadLevel(1);
        Play.Wait(0.1f);
        Assert.Single(Play.Log.Split('\n'), l => l.Contains("Session_FirstGameLaunch_Success"));
        Assert.Equal(2, Play.Log.Split('\n').Count(l => l.Contains("Session_GameLaunch_Success")));
    }

    [Fact]
    public void J03_ModeMenu()
    {
        Play.Home(Scenes.MainScene);
        // Tapping the sound button mutes: StdBirdsSounds goes to 1, the listener volume to 0 and
        // the button image to SoundOff, so 1 means muted.
        Play.Tap("SoundButton");
        Assert.Equal(1, PlayerPrefs.GetInt("StdBirdsSounds"));
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("SoundOff", Play.Find<MainSceneScript>()._SoundImage.texture.name);
        // ArcadeMode loads the level named by Scenes.ArcadeName.
        Play.Tap("ArcadeMode");
        Assert.Equal(Scenes.ArcadeName, Engine.LoadedLevelName);
    }

    [Fact]
    public void J04_HomeScreenStartsTheGame()
    {
        Play.Home(Scenes.Arcade);
        // PlayButton alone must put the state in RUNNING and swap the home page for the in-game
        // pause button.
        Play.Tap("PlayButton");
        Assert.Equal(StatusOfGame._gameStates.RUNNING, StatusOfGame.instance._currentState);
        Assert.True(Play.Shows("PauseButton(Clone)"));
        Assert.False(Play.Shows("MyMainPage(Clone)"));
    }

    [Fact]
    public void J05_Tutorials()
    {
        Play.Home(Scenes.Arcade);
        Play.Tap("HelpButton");
        Assert.True(Play.Shows("TutorialPage1(Clone)"));
        // Each NextPage moves one page on; the second one, from TutorialPage2, returns to the home
        // page.
        Play.Tap("NextPage");
        Assert.True(Play.Shows("TutorialPage2(Clone)"));
        Play.Tap("NextPage");
        Assert.True(Play.Shows("MyMainPage(Clone)"));
        // TutorialMain is opened directly, and its StartGame must start the game exactly as
        // PlayButton does.
        Play.Open("TutorialMain");
        Play.Tap("StartGame");
        Assert.Equal(StatusOfGame._gameStates.RUNNING, StatusOfGame.instance._currentState);
        Assert.True(Play.Shows("PauseButton(Clone)"));
    }

    [Fact]
    public void J06_BirdWaves()
    {
        Play.Game();
        // Play.Bird takes a predicate over AIManager; NORMAL birds must be thrown, with gravity on
        // and an upward starting velocity.
        AIManager thrown = Play.Bird(b => b._typeOfAI == AIManager._aiType.NORMAL);
        Assert.True(thrown.GetComponent<Rigidbody>().useGravity);
        Assert.True(thrown.GetComponent<Rigidbody>().velocity.y > 0f);
        AIManager fast = Play.Bird(b => b._typeOfAI == AIManager._aiType.FAST);
        Rigidbody body = fast.GetComponent<Rigidbody>();
        // FAST birds fly without gravity, and their velocity must point within 1 degree of the
        // direction from the bird to one of the eggs in _targetList.
        Assert.False(body.useGravity);
        Assert.Contains(StatusOfGame.instance._aiGenerationManager._targetList, egg =>
            Vector3.Angle(body.velocity, egg.transform.position - fast.transform.position) < 1f);
        AIGenerationFrequency frequency = Play.Find<AIGenerationFrequency>();
        // After Play.Wait(10f) the difficulty index must be 1, and the generation manager's
        // _minimumDelay must equal that of entry 1 in _aiGenerationLevels.
        Play.Wait(10f);
        Assert.Equal(1, frequency._currentDifficulty);
        Assert.Equal(frequency._aiGenerationLevels[1]._minimumDelay, StatusOfGame.instance._aiGenerationManager._minimumDelay);
    }

    [Fact]
    public void J07_FlickScores()
    {
        Play.Game();
        AIManager bird = Play.Bird(b => b.transform.position.z > 40f);
        // The bird is taken beyond z 40. One flick must be worth 100, shown both as a Score100
        // popup and as "100" in the in-game score text.
        Play.Flick(bird);
        Assert.Equal(100, ScoreManager.instance._currentScore);
        Assert.True(bird._isFlicked);
        Assert.True(Play.Shows("Score100(Clone)"));
        Assert.Equal("100", Play.Find<MyInGameElements>()._ScoreText.text);
        // A finger that swipes on a bird and lifts on it flicks nothing, then or at the next touch.
        bird = Play.Bird(b => b.transform.position.z < 30f && b.transform.position.z > 20f);
        Play.SwipeAcross(bird.transform);
        Play.Touch(new Vector3(100f, 700f, 0f), true);
        Assert.False(bird._isFlicked);
        Assert.Equal(100, ScoreManager.instance._currentScore);
    }

    [Fact]
    public void J08_EggsCrackAndTheGameEnds()
    {
        Play.Game();
        // One flick first gives a score of 100, which the game-over checks below expect to be
        // stored and sent.
        Play.Flick(Play.Bird(b => b.transform.position.z > 40f));
        AIGenerationManager generation = StatusOfGame.instance._aiGenerationManager;
        while (generation._targetList.Count == 5) Engine.Step();
        Engine.Step();
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("CrackEgg").Length);
        Assert.True(Play.Shows("EggLiquid(Clone)"));
        Assert.True(Play.Shows("DiedBird(Clone)"));
        // The birds still held in _aiList, plus the birds in front of z -10, must add up to 6.
        Assert.Equal(6, generation._aiList.Count + Play.Birds.Count(b => b.transform.position.z > -10f));
        while (StatusOfGame.instance._currentState == StatusOfGame._gameStates.RUNNING) Engine.Step();
        Assert.Equal(StatusOfGame._gameStates.GAMEOVER, StatusOfGame.instance._currentState);
        Assert.Equal(100, PlayerPrefs.GetInt("DB_BestScore"));
        Assert.Contains("device: Send_Score 100", Play.Log);
        Play.Wait(0.1f);
        Assert.True(Play.Shows("GameOverScreen2(Clone)"));
        Assert.False(Play.Find<SuperFlickManager>().isActive);
        Play.Tap("PlayAgain");
        // PlayAgain must clear the egg liquid left by the lost egg.
        Assert.False(Play.Shows("EggLiquid(Clone)"));
    }

    [Fact]
    public void J09_SuperFlick()
    {
        Play.Game();
        // With the stock as it comes, the icon switches from _normalFlick to _powerUpFlick and
        // spends one use, leaving SuperFlick at 4 — one below the 5 that
        // PurchasesAreRequestedAndGrantNothing finds.
        Play.Tap("SuperFlickIcon");
        SuperFlickManager superFlick = Play.Find<SuperFlickManager>();
        Assert.True(superFlick._powerUpFlick.enabled);
        Assert.False(superFlick._normalFlick.enabled);
        Assert.Equal(4, PlayerPrefs.GetInt("SuperFlick"));
        Assert.Equal(new Vector3(-6.3f, 2f, 12f), superFlick._progressBar.position);
        Assert.Equal("PowerUpTrail", superFlick._trailManager._myTrail.material.mainTexture.name);
        // The touch at (240, 790) runs while Backdrop is inactive, and the log must then hold no
        // exception text.
        GameObject.Find("Backdrop").SetActive(false);
        Play.Touch(new Vector3(240f, 790f, 0f), true);
        Assert.DoesNotContain("Exception", Play.Log);
        // By 5.2 the power-up has ended: the power flick is off and the trail texture is back to
        // DefaultTrail.
        Play.Wait(5.2f);
        Assert.False(superFlick._powerUpFlick.enabled);
        Assert.Equal("DefaultTrail", superFlick._trailManager._myTrail.material.mainTexture.name);
    }

    [Fact]
    public void J10_ReviveWithAVideo()
    {
        Play.Game();
        // With a stock of 0, the same icon sends the game to REVIVE instead. FreeVideo, tapped 0.1
        // later, must log a rewarded-video request and at once make super flick active and the
        // state RUNNING again.
        PlayerPrefs.SetInt("SuperFlick", 0);
        Play.Tap("SuperFlickIcon");
        Assert.Equal(StatusOfGame._gameStates.REVIVE, StatusOfGame.instance._currentState);
        Play.Wait(0.1f);
        Play.Tap("FreeVideo");
        Assert.Contains("device: RewardedVideo", Play.Log);
        Assert.True(Play.Find<SuperFlickManager>().isActive);
        Assert.Equal(StatusOfGame._gameStates.RUNNING, StatusOfGame.instance._currentState);
        Assert.True(Play.Shows("PauseButton(Clone)"));
    }

    [Fact]
    public void J11_PauseAndResume()
    {
        Play.Game();
        AIManager bird = Play.Bird(b => true);
        Play.Tap("PauseButton");
        // The bird's position is taken after pausing and must not change over a wait of 1.
        Vector3 frozen = bird.transform.position;
        Play.Wait(1f);
        Assert.Equal(frozen, bird.transform.position);
        Assert.Equal(StatusOfGame._gameStates.PAUSED, StatusOfGame.instance._currentState);
        Play.Tap("ResumeButton");
        // Resuming first shows the CounterScreen3 countdown; the pause button and RUNNING return
        // only after 4.3, and within a further 0.1 the bird moves again.
        Assert.True(Play.Shows("CounterScreen3(Clone)"));
        Play.Wait(4.3f);
        Assert.True(Play.Shows("PauseButton(Clone)"));
        Assert.Equal(StatusOfGame._gameStates.RUNNING, StatusOfGame.instance._currentState);
        Play.Wait(0.1f);
        Assert.NotEqual(frozen, bird.transform.position);
    }

    [Fact]
    public void J12_GameOverScreen()
    {
        Play.Game();
        // OnGameOver is called with no score, so the game-over screen must read 0 as the current
        // score and 5 in TextTelknsLeft.
        StatusOfGame.instance.OnGameOver();
        Play.Wait(0.1f);
        Assert.Equal("0", GameObject.Find("GameOverScreen2(Clone)/CurrentScore").GetComponent<GUIText>().text);
        Assert.Equal("5", GameObject.Find("GameOverScreen2(Clone)/TextTelknsLeft").GetComponent<GUIText>().text);
        // PlayAgain must restart in RUNNING with all 5 eggs back in _targetList.
        Play.Tap("PlayAgain");
        Assert.Equal(StatusOfGame._gameStates.RUNNING, StatusOfGame.instance._currentState);
        Assert.Equal(5, StatusOfGame.instance._aiGenerationManager._targetList.Count);
        Assert.True(Play.Shows("PauseButton(Clone)"));
    }

    [Fact]
    public void J13_TournamentMode()
    {
        Play.Home(Scenes.MainScene);
        Play.Tap("MultiplayerMode");
        Assert.Equal(Scenes.TournamentName, Engine.LoadedLevelName);
        // After 1.1 in the tournament level the show call must be logged once, and
        // _FentaNorMenuLoadCount counts that single load.
        Play.Wait(1.1f);
        Assert.Contains("Calling FentaNorUnity.Show", Play.Log);
        Assert.Equal(1, FentaNorConstants._FentaNorMenuLoadCount);
        // FentaNorShown hides the PlayButton; FentaNorPlay brings it back for the PlayButton and
        // StartGame taps that follow.
        FentaNorHandler.Instance.FentaNorShown();
        Assert.False(Play.Shows("PlayButton"));
        FentaNorHandler.Instance.FentaNorPlay();
        Play.Tap("PlayButton");
        Play.Tap("StartGame");
        // Ending the game logs PostScore within 0.2. A FentaNorPlay then shows the tournament
        // PlayAgain after 2.1, which FentaNorShown hides and FentaNorHidden shows again.
        StatusOfGame.instance.OnGameOver();
        Play.Wait(0.2f);
        Assert.Contains("Calling FentaNorUnity.PostScore", Play.Log);
        FentaNorHandler.Instance.FentaNorPlay();
        Play.Wait(2.1f);
        Assert.True(Play.Shows("FentanorGameOverScreen(Clone)/PlayAgain"));
        FentaNorHandler.Instance.FentaNorShown();
        Assert.False(Play.Shows("PlayAgain"));
        FentaNorHandler.Instance.FentaNorHidden();
        Assert.True(Play.Shows("PlayAgain"));
    }

    [Fact]
    public void J14_SettingsScreen()
    {
        Play.Start(Scenes.Arcade);
        Play.Wait(0.1f);
        Play.Open("Settings");
        Assert.True(Play.Shows("OptOutOn"));
        // Tapping OptOutOn turns IsMicOn on and swaps the button for OptOutOff; Play.Key then
        // leads back to the home page.
        Play.Tap("OptOutOn");
        Assert.True(ExternalInterfaceHandler.Instance.IsMicOn);
        Assert.True(Play.Shows("OptOutOff"));
        Assert.False(Play.Shows("OptOutOn"));
        Play.Key();
        Assert.True(Play.Shows("MyMainPage(Clone)"));
    }

    [Fact]
    public void J15_MusicPlayer()
    {
        Play.Start(Scenes.MainScene);
        // BGVolume is set before MainScene is reloaded, so the new music player reads it: volume
        // 0.5.
        PlayerPrefs.SetFloat("BGVolume", 0.5f);
        Engine.LoadLevel(Scenes.MainScene);
        MusicPlayer music = Play.Find<MusicPlayer>();
        Assert.Equal(0.5f, music.GetComponent<AudioSource>().volume);
        // The second argument scales the stored volume: 0.5 × 0.8 = 0.4, compared to 3 decimals.
        music.PlaySound("GameMusic", 0.8f);
        Assert.Equal("GameMusic", music.GetComponent<AudioSource>().clip.name);
        Assert.Equal(0.4f, music.GetComponent<AudioSource>().volume, 3);
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void J16_EffectsPlayer()
    {
        Play.Start(Scenes.Arcade);
        SFXPlayer effects = Play.Find<SFXPlayer>();
        effects.PlaySound("Crack");
        Assert.True(effects.GetComponent<AudioSource>().isPlaying);
        // GamePaused stops the effects source, and GameResumed starts it again.
        effects.GamePaused();
        Assert.False(effects.GetComponent<AudioSource>().isPlaying);
        effects.GameResumed();
        Assert.True(effects.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void J17_JsonText()
    {
        Dictionary<string, object> data = new Dictionary<string, object> { { "name", "bird" }, { "alive", true }, { "eggs", 5 } };
        // The encoded text has no spaces and keeps the dictionary's order (name, alive, eggs).
        // Decoding it and printing it again must give the same text back.
        string text = JSONObjectExt.encode(data);
        Assert.Equal("{\"name\":\"bird\",\"alive\":true,\"eggs\":5}", text);
        Assert.Equal(text, JSONObjectExt.decode(text).print());
    }

    [Fact]
    public void J18_AdsAndStoreRequests()
    {
        Play.Game();
        // OnFullAds must log the full-screen ad request and pause the game; the pause screen shows
        // after 0.1.
        StatusOfGame.instance.OnFullAds();
        Assert.Contains("device: Show_FullScreen_Ads", Play.Log);
        Assert.Equal(StatusOfGame._gameStates.PAUSED, StatusOfGame.instance._currentState);
        Play.Wait(0.1f);
        Assert.True(Play.Shows("PauseScreen(Clone)"));
        // RemoveAdds only logs a non-consumable purchase request for item 1; IsAdsRemoved stays 0.
        Play.Tap("RemoveAdds");
        Assert.Contains("device: InAppNonConsumable 1", Play.Log);
        Assert.Equal(0, PlayerPrefs.GetInt("IsAdsRemoved"));
    }

    [Fact]
    public void J19_SmallSceneBehaviours()
    {
        Play.Game();
        // A press at (240, 600) must set the life bar's _Cutoff to 0.75. It must also place the
        // TrailTest object on the ray through that screen point, at the camera's distance from the
        // world origin.
        Play.Touch(new Vector3(240f, 600f, 0f), true);
        Assert.Equal(0.75f, GameObject.Find("IronBoard/LifeBar").GetComponent<Renderer>().material.GetFloat("_Cutoff"), 3);
        Assert.Equal(Camera.main.ScreenPointToRay(new Vector3(240f, 600f, 0f)).GetPoint(Vector3.Distance(Vector3.zero, Camera.main.transform.position)), Play.Find<TrailTest>().transform.position);
        Play.Touch(new Vector3(240f, 600f, 0f), false);
        // A _runningTime of 30 brings in the SlowMotion icon within 0.3, with its Spinner already
        // turned.
        StatusOfGame.instance._runningTime = 30f;
        Play.Wait(0.3f);
        GameObject icon = GameObject.Find("SlowMotion(Clone)");
        Assert.NotNull(icon);
        Assert.NotEqual(0f, icon.transform.Find("Spinner").eulerAngles.y);
    }
}
