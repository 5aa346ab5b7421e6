// The rules the game scenes rest on: scores, multiplier, super flicks, difficulty, pause and game over.
using System.Linq;
using UnityEngine;
using Xunit;

public class GameRuleTests
{
    /// <summary>
    /// Flicking a bird between 10 and 30 units away scores 150 and shows the matching score
    /// display; half a second later the super flick icon is tapped, and flicking a bird beyond 40
    /// units must add 100 more, so the total reaches 150 + 100 = 250.
    /// </summary>
    [Fact]
    public void ANearFlickEarnsTheBonusAndTheSuperFlickScoresToo()
    {
        Play.Game();
        Play.Flick(Play.Bird(b => b.transform.position.z < 30f && b.transform.position.z > 10f));
        Assert.Equal(150, ScoreManager.instance._currentScore);
        Assert.True(Play.Shows("Score150(Clone)"));
        Play.Wait(0.5f);
        Play.Tap("SuperFlickIcon");
        Play.Flick(Play.Bird(b => b.transform.position.z > 40f));
        Assert.Equal(250, ScoreManager.instance._currentScore);
    }

    [Fact]
    public void AFlickedBirdHittingAnotherRaisesTheMultiplierUpToFour()
    {
        Play.Game();
        // The first bird is one far away (z above 40); once it has been flicked, it is moved onto
        // another bird and one frame is stepped so that the two touch, which must log the 2X
        // multiplier, set it to 2 and clear the flicked flag.
        AIManager first = Play.Bird(b => b.transform.position.z > 40f);
        Play.Flick(first);
        AIManager second = Play.Bird(b => b != first);
        first.transform.position = second.transform.position;
        Engine.Step();
        Assert.Contains("2X Score Multiplier", Play.Log);
        Assert.Equal(2, ScoreManager.instance._scoreMultiplier);
        Assert.False(first._isFlicked);
        Assert.True(Play.Shows("Multiplier2(Clone)"));
        // Three more calls with 2, starting from a multiplier of 2, must stop at 4, and only one
        // Multiplier4 display may exist afterwards.
        ScoreManager.instance.SetMultiplier(2, Vector3.zero);
        ScoreManager.instance.SetMultiplier(2, Vector3.zero);
        ScoreManager.instance.SetMultiplier(2, Vector3.zero);
        Assert.Equal(4, ScoreManager.instance._scoreMultiplier);
        Assert.Single(GameObject.FindObjectsOfType(typeof(GUITexture)), t => t.name == "Multiplier4(Clone)");
        // The 550 total is the 450 that the Score450 display shows for AddScore(100, 50) at
        // multiplier 4, plus the 100 left by the first flick.
        ScoreManager.instance.AddScore(100, 50);
        ScoreManager.instance.DisplayScore(Vector3.zero, true);
        Assert.Equal(550, ScoreManager.instance._currentScore);
        Assert.True(Play.Shows("Score450(Clone)"));
    }

    [Fact]
    public void EveryTenThousandPointsAddsOneSuperFlick()
    {
        Play.Game();
        // Five adds of 5000 make 25000 and cross 10000 and 20000, so the stored count goes from
        // the 5 a game starts with (see AtMostFiveSuperFlicksAGameThenNone) to 7, and the
        // on-screen count must match.
        for (int i = 0; i < 5; i++) ScoreManager.instance.AddScore(5000, 0);
        Assert.Equal(7, PlayerPrefs.GetInt("SuperFlick"));
        Assert.Equal("7", GameObject.Find("PowerUpsManager/SuperFlickCount").GetComponent<GUIText>().text);
        // After OnGameRestart, 9900 more points must leave the count at 7: the count survives the
        // restart, and 9900 does not reach a new ten-thousand mark.
        StatusOfGame.instance.OnGameRestart();
        ScoreManager.instance.AddScore(9900, 0);
        Assert.Equal(7, PlayerPrefs.GetInt("SuperFlick"));
    }

    [Fact]
    public void DifficultyStepsWithRunningTimeAndStopsAtLevelFiveForHighScores()
    {
        Play.Game();
        AIGenerationFrequency frequency = Play.Find<AIGenerationFrequency>();
        // Each pass adds exactly the current level's duration to the running time and steps one
        // frame, so after five passes the difficulty must be 5 and the generator must use level
        // 5's maximum delay.
        for (int level = 0; level < 5; level++)
        {
            StatusOfGame.instance._runningTime += frequency._aiGenerationLevels[level]._duration;
            Engine.Step();
        }
        Assert.Equal(5, frequency._currentDifficulty);
        Assert.Equal(frequency._aiGenerationLevels[5]._maximumDelay, StatusOfGame.instance._aiGenerationManager._maximumDelay);
        // At 50000 points another 100 seconds must not raise the level, while at 49999 the next
        // frame must reach 6; level 6 then stays put with more time, and a restart returns the
        // difficulty to 0.
        ScoreManager.instance._currentScore = 50000;
        StatusOfGame.instance._runningTime += 100f;
        Engine.Step();
        Assert.Equal(5, frequency._currentDifficulty);
        ScoreManager.instance._currentScore = 49999;
        Engine.Step();
        Assert.Equal(6, frequency._currentDifficulty);
        StatusOfGame.instance._runningTime += 100f;
        Engine.Step();
        Assert.Equal(6, frequency._currentDifficulty);
        StatusOfGame.instance.OnGameRestart();
        Assert.Equal(0, frequency._currentDifficulty);
    }

    [Fact]
    public void TheCountdownGoesThreeTwoOneGoASecondEach()
    {
        Play.Game();
        // The back key opens the pause screen; after Resume, each countdown screen must be up with
        // the game still PAUSED, and 1.07 seconds (a little over the second each screen lasts)
        // moves on to the next, so the game runs only after Go.
        Play.Key();
        Assert.True(Play.Shows("PauseScreen(Clone)"));
        Play.Tap("ResumeButton");
        foreach (string screen in new[] { "CounterScreen3", "CounterScreen2", "CounterScreen1", "CounterScreenGo" })
        {
            Assert.True(Play.Shows(screen + "(Clone)"));
            Assert.Equal(StatusOfGame._gameStates.PAUSED, StatusOfGame.instance._currentState);
            Play.Wait(1.07f);
        }
        Assert.True(Play.Shows("PauseButton(Clone)"));
        Assert.Equal(StatusOfGame._gameStates.RUNNING, StatusOfGame.instance._currentState);
    }

    [Fact]
    public void AtMostFiveSuperFlicksAGameThenNone()
    {
        Play.Game();
        SuperFlickManager superFlick = Play.Find<SuperFlickManager>();
        for (int i = 0; i < 5; i++)
        {
            Play.Tap("SuperFlickIcon");
            Assert.True(superFlick.isActive);
            superFlick.DisablePowerUp();
            Engine.Step();
        }
        // After five uses the icon is gone and the stored count is 0, and a double tap (two
        // touch-and-release pairs) must not turn the super flick on again.
        Assert.Equal(6, PowerUpsHandler.instance.CountPowerUp);
        Assert.False(Play.Shows("SuperFlickIcon"));
        Play.Touch(Vector3.zero, true);
        Play.Touch(Vector3.zero, false);
        Play.Touch(Vector3.zero, true);
        Play.Touch(Vector3.zero, false);
        Assert.False(superFlick.isActive);
        Assert.Equal(0, PlayerPrefs.GetInt("SuperFlick"));
    }

    [Fact]
    public void ADoubleTapWithNoSuperFlickLeftOpensTheRevive()
    {
        Play.Game();
        // With the stored super flick count at 0, two touch-and-release pairs and a tenth of a
        // second must put the game into REVIVE and show the revive screen; No Thanks then returns
        // to play with the pause button shown.
        PlayerPrefs.SetInt("SuperFlick", 0);
        for (int i = 0; i < 2; i++)
        {
            Play.Touch(Vector3.zero, true);
            Play.Touch(Vector3.zero, false);
        }
        Play.Wait(0.1f);
        Assert.Equal(StatusOfGame._gameStates.REVIVE, StatusOfGame.instance._currentState);
        Assert.True(Play.Shows("Revive(Clone)"));
        Play.Tap("NoThanks");
        Assert.True(Play.Shows("PauseButton(Clone)"));
    }

    [Fact]
    public void TheTournamentSpendsItsOwnSuperFlickOnce()
    {
        Play.Game(Scenes.Tournament);
        // The tournament spends its own FentanorSuperFlick count, which drops to 0, while the
        // normal SuperFlick count stays at 5; once the power-up is switched off, the icon must
        // stay hidden.
        Play.Tap("SuperFlickIcon");
        SuperFlickManager superFlick = Play.Find<SuperFlickManager>();
        Assert.True(superFlick.isActive);
        Assert.Equal(0, PlayerPrefs.GetInt("FentanorSuperFlick"));
        Assert.Equal(5, PlayerPrefs.GetInt("SuperFlick"));
        superFlick.DisablePowerUp();
        Assert.False(Play.Shows("SuperFlickIcon"));
    }

    [Fact]
    public void PauseScreenMenuRestartAndHelp()
    {
        Play.Game();
        // Menu on the pause screen must leave the game NOT_STARTED on the main page; after Play
        // and half a second, Restart must return to RUNNING with the 900 points set just before
        // cleared to 0.
        Play.Tap("PauseButton");
        Play.Tap("MenuButton");
        Play.Wait(0.1f);
        Assert.Equal(StatusOfGame._gameStates.NOT_STARTED, StatusOfGame.instance._currentState);
        Assert.True(Play.Shows("MyMainPage(Clone)"));
        Play.Tap("PlayButton");
        Play.Wait(0.5f);
        ScoreManager.instance._currentScore = 900;
        Play.Tap("PauseButton");
        Play.Tap("RestartButton");
        Assert.Equal(StatusOfGame._gameStates.RUNNING, StatusOfGame.instance._currentState);
        Assert.Equal(0, ScoreManager.instance._currentScore);
        Assert.True(Play.Shows("PauseButton(Clone)"));
        Play.Wait(0.3f);
        Play.Tap("PauseButton");
        // Help on the pause screen turns the Help pref to 0 and shows the HelpOff image; resuming
        // then opens the first tutorial page, and the pref reads 1 again.
        Play.Tap("HelpButton");
        Assert.Equal(0, PlayerPrefs.GetInt("Help"));
        Assert.Equal("HelpOff", GameObject.Find("PauseScreen(Clone)/HelpImage").GetComponent<GUITexture>().texture.name);
        Play.Tap("ResumeButton");
        Assert.True(Play.Shows("TutorialPage1(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("Help"));
    }

    [Fact]
    public void TheTournamentPausesOnItsOwnScreen()
    {
        Play.Game(Scenes.Tournament);
        Play.Tap("PauseButton");
        Assert.True(Play.Shows("FentanorPauseScreen(Clone)"));
        Assert.Contains("Fentanor Pause", Play.Log);
        Play.Tap("ResumeButton");
        Assert.True(Play.Shows("CounterScreen3(Clone)"));
        // 4.7 seconds covers the four one-second countdown screens, so the back button is pressed
        // during play and must bring the tournament pause screen back; Menu then loads MainScene
        // and clears FentaNorConstants._GUILoad.
        Play.Wait(4.7f);
        MyInGameElements.instance.OnBackButton();
        Assert.True(Play.Shows("FentanorPauseScreen(Clone)"));
        Play.Tap("MenuButton");
        Assert.Equal("MainScene", Engine.LoadedLevelName);
        Assert.False(FentaNorConstants._GUILoad);
    }

    [Fact]
    public void GameOverScreenButtons()
    {
        Play.Game();
        StatusOfGame.instance.OnGameOver();
        Play.Wait(1.1f);
        // The sound manager's private field "played" is read by reflection and must be true 1.1
        // seconds after game over.
        Assert.True((bool)typeof(GameOverSoundManager).GetField("played", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Play.Find<GameOverSoundManager>()));
        Play.Tap("StatsButton");
        Assert.Contains("leaderboard: best 0", Play.Log);
        Play.Tap("HelpButton");
        Assert.Equal(0, PlayerPrefs.GetInt("Help"));
        // PlayAgain leads to the first tutorial page; on the second game over screen, the back key
        // must reload the arcade scene with the game NOT_STARTED.
        Play.Tap("PlayAgain");
        Assert.True(Play.Shows("TutorialPage1(Clone)"));
        Play.Open("GameOverScreen2");
        Play.Key();
        Assert.Equal(Scenes.ArcadeName, Engine.LoadedLevelName);
        Assert.Equal(StatusOfGame._gameStates.NOT_STARTED, StatusOfGame.instance._currentState);
    }

    [Fact]
    public void TheTournamentGameOverKeepsNoBestScore()
    {
        Play.Game(Scenes.Tournament);
        // A tournament game over shows the 700 points on its own screen, but stores no best score,
        // logs nothing containing Send_Score and shows no PlayAgain button.
        ScoreManager.instance._currentScore = 700;
        StatusOfGame.instance.OnGameOver();
        Play.Wait(0.2f);
        Assert.True(Play.Shows("FentanorGameOverScreen(Clone)"));
        Assert.Equal("700", GameObject.Find("FentanorGameOverScreen(Clone)/CurrentScore").GetComponent<GUIText>().text);
        Assert.Equal(0, PlayerPrefs.GetInt("DB_BestScore"));
        Assert.DoesNotContain("Send_Score", Play.Log);
        Assert.False(Play.Shows("PlayAgain"));
    }
}
