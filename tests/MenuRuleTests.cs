// The rules the menus rest on: loading, mode menu, home, tutorials, tournament, settings, purchases, sound.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// MenuRuleTests holds the menu rules. Each Fact restarts through Play.Start, Play.Home or
/// Play.Game, then checks PlayerPrefs, the log, the loaded level and the screens shown.
/// </summary>
public class MenuRuleTests
{
    [Fact]
    public void AdsTrueSetsNothingAFailedDownloadGoesOnAndAnUpdateSkipsIt()
    {
        // Settings with ads true must leave both ad keys unset but still store GameAdsStatusUpdate
        // as 1.
        Play.Start(0, JobTests.Settings("{\"ads\": true}"));
        Play.Wait(0.1f);
        Assert.False(PlayerPrefs.HasKey("IsAdsRemoved") || PlayerPrefs.HasKey("PaidVersion"));
        Assert.Equal(1, PlayerPrefs.GetInt("GameAdsStatusUpdate"));
        // An HTML body still reaches Splash, and no ad key is written.
        Play.Start(0, JobTests.Settings("<html></html>"));
        Play.Wait(0.1f);
        Assert.Equal("Splash", Engine.LoadedLevelName);
        Assert.False(PlayerPrefs.HasKey("IsAdsRemoved") || PlayerPrefs.HasKey("PaidVersion"));
        // A missing file also reaches Splash, but without Initialize and without setting
        // GameAdsStatusUpdate.
        Play.Start(0, "file:///nowhere/ads.json");
        Play.Wait(0.1f);
        Assert.Equal("Splash", Engine.LoadedLevelName);
        Assert.DoesNotContain("device: Initialize", Play.Log);
        Assert.False(PlayerPrefs.HasKey("GameAdsStatusUpdate"));
        Play.Start(0, "file:///nowhere/ads.json");
        // The flag is set after Start but before the wait; with it in place, the same failing
        // download no longer holds back Initialize.
        PlayerPrefs.SetInt("GameAdsStatusUpdate", 1);
        Play.Wait(0.1f);
        Assert.Contains("device: Initialize", Play.Log);
        Assert.Equal("Splash", Engine.LoadedLevelName);
    }

    [Fact]
    public void ModeMenuButtonsAndBackKey()
    {
        // The Custom build type hides MoreGames. TutorialsOn stores Tutorials as 1 and is swapped
        // for TutorialsOff.
        Play.Home(Scenes.MainScene, eEXTERNAL_Build_Type.Custom);
        Assert.False(Play.Shows("MoreGames"));
        Play.Tap("TutorialsOn");
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorials"));
        Assert.True(Play.Shows("TutorialsOff"));
        Assert.False(Play.Shows("TutorialsOn"));
        Play.Tap("StatsButton");
        Assert.Contains("device: Show_Score", Play.Log);
        // On the mode menu the back key must request quitting the application.
        Play.Key();
        Assert.True(Engine.QuitRequested);
        Play.Home(Scenes.MainScene);
        Play.Tap("HelpButton");
        Assert.True(Play.Shows("TutorialPage1(Clone)"));
        // Two NextPage taps take the help pages back to the mode menu, and 0.1 later
        // MultiplayerMode must still load the tournament.
        Play.Tap("NextPage");
        Play.Tap("NextPage");
        Play.Wait(0.1f);
        Play.Tap("MultiplayerMode");
        Assert.Equal(Scenes.TournamentName, Engine.LoadedLevelName);
    }

    [Fact]
    public void HomeScreenButtonsInTheArcade()
    {
        Play.Start(Scenes.Arcade);
        // Both keys are written before the wait, so the home page built afterwards shows "1200"
        // and hides TutorialsOn.
        PlayerPrefs.SetInt("DB_BestScore", 1200);
        PlayerPrefs.SetInt("Tutorials", 1);
        Play.Wait(0.5f);
        Assert.Equal("1200", GameObject.Find("MyMainPage(Clone)/BestScore").GetComponent<GUIText>().text);
        Assert.False(Play.Shows("TutorialsOn"));
        Play.Tap("TutorialsOff");
        Assert.Equal(0, PlayerPrefs.GetInt("Tutorials"));
        Play.Tap("StatsButton");
        Assert.Contains("device: Show_Score", Play.Log);
        // In the arcade the back key logs ApplicationQuit, whereas on the mode menu it sets
        // Engine.QuitRequested.
        Play.Key();
        Assert.Contains("device: ApplicationQuit", Play.Log);
        Play.Home(Scenes.Arcade);
        Play.Tap("Back");
        Assert.Equal("MainScene", Engine.LoadedLevelName);
    }

    [Fact]
    public void TheTournamentHomeWaitsForItsBackButtonAndTeachesFirst()
    {
        Play.Home(Scenes.Tournament);
        // The tournament home has no sound button and no best score, and it sets
        // FentanorSuperFlick to 1.
        Assert.False(Play.Shows("SoundButton") || Play.Shows("BestScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("FentanorSuperFlick"));
        // A Back tap right away must not open AreYouSure. After 1.6 a second tap sets ScreenHome
        // to 0.
        Play.Tap("Back");
        Assert.DoesNotContain("AreYouSure", Play.Log);
        Play.Wait(1.6f);
        Play.Tap("Back");
        Assert.Equal(0, PlayerPrefs.GetInt("ScreenHome"));
        Play.Wait(0.1f);
        Play.Key();
        Assert.True(Play.Shows("MyMainPage(Clone)"));
        Play.Wait(0.1f);
        // Back then No must close AreYouSure. PlayButton then opens TutorialMain and leaves the
        // state at NOT_STARTED.
        Play.Tap("Back");
        Play.Wait(0.1f);
        Play.Tap("No");
        Assert.False(Play.Shows("AreYouSure(Clone)"));
        Play.Tap("PlayButton");
        Assert.True(Play.Shows("TutorialMain(Clone)"));
        Assert.Equal(StatusOfGame._gameStates.NOT_STARTED, StatusOfGame.instance._currentState);
        Play.Open("AreYouSure");
        // Yes on AreYouSure must leave the tournament for MainScene.
        Play.Tap("Yes");
        Assert.Equal("MainScene", Engine.LoadedLevelName);
    }

    [Fact]
    public void TutorialPagesBackKeysAndTheInfoPage()
    {
        Play.Home(Scenes.Arcade);
        Play.Open("TutorialPage1");
        Play.Key();
        Assert.True(Play.Shows("MyMainPage(Clone)"));
        Play.Open("TutorialPage2");
        Play.Key();
        Assert.True(Play.Shows("MyMainPage(Clone)"));
        // TutorialMain's stored screen is switched to OnInfoPage before opening. Its StartGame
        // then wears the Home texture and the tutorial toggles are hidden.
        GameManager.instance._ScreenManager._screens.First(s => s.name == "TutorialMain").GetComponent<TutorialPage3>()._ePageType = TutorialPage3.ePageType.OnInfoPage;
        Play.Open("TutorialMain");
        Assert.Equal("Home", GameObject.Find("StartGame").GetComponent<GUITexture>().texture.name);
        Assert.False(Play.Shows("TutorialsOn") || Play.Shows("TutorialsOff"));
        // The back key here asks for a screen named MainScene, which the screen manager does not
        // hold, so only the error line is logged.
        Play.Key();
        Assert.Contains("ScreenManager: no screen named MainScene", Play.Log);
        // StartGame on the info page returns to the home page without starting the game.
        Play.Tap("StartGame");
        Assert.True(Play.Shows("MyMainPage(Clone)"));
        Assert.Equal(StatusOfGame._gameStates.NOT_STARTED, StatusOfGame.instance._currentState);
    }

    /// <summary>
    /// TournamentGameOver ends a fresh tournament game and waits 0.2, the point at which J13 finds
    /// PostScore logged.
    /// </summary>
    static void TournamentGameOver()
    {
        Play.Game(Scenes.Tournament);
        StatusOfGame.instance.OnGameOver();
        Play.Wait(0.2f);
    }

    [Fact]
    public void TheTournamentReplayWindowIsFourSeconds()
    {
        TournamentGameOver();
        // FentaNorPlay followed by FentaNorShown within 2.1 keeps PlayAgain hidden.
        FentaNorHandler.Instance.FentaNorPlay();
        FentaNorHandler.Instance.FentaNorShown();
        Play.Wait(2.1f);
        Assert.False(Play.Shows("PlayAgain"));
        TournamentGameOver();
        StatusOfGame ended = StatusOfGame.instance;
        // When 4 pass before FentaNorPlay, the next step leaves the old StatusOfGame equal to
        // null, as a destroyed Unity object compares, while the tournament level stays loaded.
        Play.Wait(4f);
        FentaNorHandler.Instance.FentaNorPlay();
        Engine.Step();
        Assert.True(ended == null);
        Assert.Equal(Scenes.TournamentName, Engine.LoadedLevelName);
    }

    [Fact]
    public void TournamentCallbacksAndGameOverButtons()
    {
        TournamentGameOver();
        // A PostScore callback must leave the state at GAMEOVER.
        FentaNorHandler.Instance.FentaNorPostScore();
        Assert.Equal(StatusOfGame._gameStates.GAMEOVER, StatusOfGame.instance._currentState);
        Play.Wait(0.1f);
        FentaNorHandler.Instance.FentaNorPlay();
        Play.Wait(2.1f);
        // PlayAgain reloads the tournament level, which then waits in NOT_STARTED.
        Play.Tap("PlayAgain");
        Assert.Equal(Scenes.TournamentName, Engine.LoadedLevelName);
        Assert.Equal(StatusOfGame._gameStates.NOT_STARTED, StatusOfGame.instance._currentState);
        TournamentGameOver();
        Play.Tap("MenuButton");
        Assert.True(Play.Shows("MyMainPage(Clone)"));
        Play.Wait(0.1f);
        // An error callback with "offline" must, one step later, log the state line, load Splash
        // and clear _GUILoad.
        FentaNorHandler.Instance.FentaNorError("offline");
        Engine.Step();
        Assert.Contains("pStates  offlineEnd", Play.Log);
        Assert.Equal("Splash", Engine.LoadedLevelName);
        Assert.False(FentaNorConstants._GUILoad);
    }

    [Fact]
    public void SettingsFollowTheMicrophoneAndOpenThePrivacyPolicy()
    {
        Play.Start(Scenes.Arcade);
        Play.Wait(0.1f);
        Play.Open("Settings");
        // A device answer of "1" for MicStatus shows OptOutOff within 0.5; tapping it sends
        // MicStatus 0 back and shows OptOutOn.
        NativeDevice.Request("MicStatus", "1");
        Play.Wait(0.5f);
        Assert.True(Play.Shows("OptOutOff"));
        Play.Tap("OptOutOff");
        Assert.Contains("device: MicStatus 0", Play.Log);
        Assert.True(Play.Shows("OptOutOn"));
        // PrivacyPolicy logs an open-url line within 0.1, and MenuButton leaves settings for the
        // home page.
        Play.Tap("PrivacyPolicy");
        Play.Wait(0.1f);
        Assert.Contains("open url: http://studio.example/privacy-policy/", Play.Log);
        Play.Tap("MenuButton");
        Assert.True(Play.Shows("MyMainPage(Clone)"));
    }

    [Fact]
    public void PurchasesAreRequestedAndGrantNothing()
    {
        Play.Game();
        Play.Tap("PauseButton");
        // Purchases are tapped on the pause screen, then on the game-over screen: two consumable
        // requests and one non-consumable request.
        Play.Tap("PowerUpPurchase");
        StatusOfGame.instance.OnGameOver();
        Play.Wait(0.1f);
        Play.Tap("RemoveAdds");
        Play.Tap("PowerUpPurchase");
        Assert.Equal(2, Play.Log.Split('\n').Count(l => l.StartsWith("device: InAppConsumable 1")));
        Assert.Contains("device: InAppNonConsumable 1", Play.Log);
        // Requests grant nothing: the SuperFlick stock stays at 5 and ads stay on.
        Assert.Equal(5, PlayerPrefs.GetInt("SuperFlick"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsAdsRemoved"));
        Assert.True(Play.Shows("RemoveAdds"));
        // The restart is followed by a forced RUNNING state before Revive opens. Its purchase is
        // the third consumable request, and its TextTelknsLeft still reads the stock of 5.
        StatusOfGame.instance.OnGameRestart();
        StatusOfGame.instance._currentState = StatusOfGame._gameStates.RUNNING;
        Play.Open("Revive");
        Play.Tap("PowerUpPurchase");
        Assert.Equal(3, Play.Log.Split('\n').Count(l => l.StartsWith("device: InAppConsumable 1")));
        Assert.Equal("5", GameObject.Find("Revive(Clone)/TextTelknsLeft").GetComponent<GUIText>().text);
    }

    [Fact]
    public void EveryScreenShares0ForSoundOnAnd1ForMuted()
    {
        Play.Home(Scenes.Arcade);
        // One tap mutes on the home page, so the pause screen opened later already shows SoundOff.
        Play.Tap("SoundButton");
        Assert.Equal("SoundOff", GameObject.Find("MyMainPage(Clone)/SoundImage").GetComponent<GUITexture>().texture.name);
        Assert.Equal(0f, AudioListener.volume);
        Play.Tap("PlayButton");
        Play.Wait(0.5f);
        Play.Tap("PauseButton");
        Assert.Equal("SoundOff", GameObject.Find("PauseScreen(Clone)/SoundImage").GetComponent<GUITexture>().texture.name);
        // From the pause screen, 1 goes to 0 and the volume to 1; the game-over screen then shows
        // SoundOn, and a tap there stores 1 again, which Settings shows as SoundOff.
        Play.Tap("SoundButton");
        Assert.Equal(0, PlayerPrefs.GetInt("StdBirdsSounds"));
        Assert.Equal(1f, AudioListener.volume);
        StatusOfGame.instance.OnGameOver();
        Play.Wait(0.1f);
        Assert.Equal("SoundOn", GameObject.Find("GameOverScreen2(Clone)/SoundImage").GetComponent<GUITexture>().texture.name);
        Play.Tap("SoundButton");
        Assert.Equal(1, PlayerPrefs.GetInt("StdBirdsSounds"));
        Play.Open("Settings");
        Assert.Equal("SoundOff", GameObject.Find("Settings(Clone)/SoundImage").GetComponent<GUITexture>().texture.name);
        // A stored 2 is neither value: a tap leaves it at 2, and the image stays SoundOff.
        PlayerPrefs.SetInt("StdBirdsSounds", 2);
        Play.Tap("SoundButton");
        Assert.Equal(2, PlayerPrefs.GetInt("StdBirdsSounds"));
        Assert.Equal("SoundOff", GameObject.Find("Settings(Clone)/SoundImage").GetComponent<GUITexture>().texture.name);
    }
}
