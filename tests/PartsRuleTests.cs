// The rules of the other parts: music and effects players, JSON, ads, small behaviours, screens.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CJSON;
using UnityEngine;
using Xunit;

/// <summary>
/// PartsRuleTests holds the rules of the audio players, the JSON encoder, the ad requests and the
/// smaller scene behaviours and screens.
/// </summary>
public class PartsRuleTests
{
    [Fact]
    public void MusicPlayerKeepsItsVolumeAndMuteUnderItsOwnKeys()
    {
        Play.Start(Scenes.MainScene);
        // After start, BGVolume reads 1 and BGVolumeMute exists.
        Assert.Equal(1f, PlayerPrefs.GetFloat("BGVolume"));
        Assert.True(PlayerPrefs.HasKey("BGVolumeMute"));
        MusicPlayer music = Play.Find<MusicPlayer>();
        AudioSource source = music.GetComponent<AudioSource>();
        // Setting Volume writes only BGVolume; SFXVolume stays 1.
        music.Volume = 0.3f;
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("BGVolume"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("SFXVolume"));
        music.PlaySound("Nope");
        Assert.Contains("Music Player : Nope Clip is not Found", Play.Log);
        // Muting stores BGVolumeMute as 1, and after a reload both the mute and the 0.3 volume are
        // read back.
        music.ToggleMusic();
        Assert.True(music.MuteStatus);
        Assert.Equal(1, PlayerPrefs.GetInt("BGVolumeMute"));
        Engine.LoadLevel(Scenes.MainScene);
        music = Play.Find<MusicPlayer>();
        source = music.GetComponent<AudioSource>();
        Assert.True(music.MuteStatus);
        Assert.Equal(0.3f, source.volume);
        // While muted, PlaySound changes the clip but does not play it.
        music.PlaySound("GameMusic");
        Assert.Equal("GameMusic", source.clip.name);
        Assert.False(source.isPlaying);
        // Slowing down sets the pitch to 0.5. A pause puts it back to 1, and resuming restores
        // 0.5.
        music.OnSlowDown();
        music.GamePaused();
        Assert.Equal(1f, source.pitch);
        music.GameResumed();
        Assert.Equal(0.5f, source.pitch);
    }

    [Fact]
    public void EffectsPlayerKeepsItsOwnKeysAndEachSourceItsPlaybackTime()
    {
        Play.Start(Scenes.Arcade);
        // SFXVolumeMute is set before the reload; BGVolume 0.2 must not change the effects volume,
        // which stays 1.
        PlayerPrefs.SetInt("SFXVolumeMute", 1);
        PlayerPrefs.SetFloat("BGVolume", 0.2f);
        Engine.LoadLevel(Scenes.Arcade);
        SFXPlayer effects = Play.Find<SFXPlayer>();
        Assert.True(effects.MuteStatus);
        Assert.Equal(1f, effects.GetComponent<AudioSource>().volume);
        // Being muted, the effects player does not start Crack.
        effects.PlaySound("Crack");
        Assert.False(effects.GetComponent<AudioSource>().isPlaying);
        effects.PlaySound("Nope");
        Assert.Contains("SFXPlayer :Nope Clip is not Found", Play.Log);
        Play.Find<MusicPlayer>().PlaySound("GameMusic");
        AudioSource music = Play.Find<MusicPlayer>().GetComponent<AudioSource>();
        music.time = 12f;
        effects.GetComponent<AudioSource>().time = 3f;
        // The effects player's pause also pauses the music. Resuming continues the music at its
        // time of 12 and leaves the effects source, which was not playing, stopped.
        effects.GamePaused();
        Assert.False(music.isPlaying);
        effects.GameResumed();
        Assert.True(music.isPlaying);
        Assert.Equal(12f, music.time);
        Assert.False(effects.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void JsonEscapesAndNesting()
    {
        Dictionary<string, object> data = new Dictionary<string, object>
        {
            { "say", "a \"quote\"\n\\ and \u0001" }, { "on", false }, { "count", 3 },
            { "list", new ArrayList { new Dictionary<string, object> { { "x", 1.5 } }, new ArrayList(), "s" } }, { "none", null },
        };
        string text = JSONObjectExt.encode(data);
        Assert.Equal("{\"say\":\"a \\\"quote\\\"\\n\\\\ and \\u0001\",\"on\":false,\"count\":3,\"list\":[{\"x\":1.5},[],\"s\"],\"none\":null}", text);
        JSONObject decoded = JSONObjectExt.decode(text);
        Assert.Equal(text, decoded.print());
        // list[0] is the value of "say", and list[3].list[0].list[0] is the x of the dictionary
        // inside the list.
        Assert.Equal("a \"quote\"\n\\ and \u0001", decoded.list[0].str);
        Assert.Equal(1.5, decoded.list[3].list[0].list[0].n);
        JSONObject spaced = JSONObjectExt.decode(" { \"a\" : [ 1e3 , null , true , \"\\u00e9\\/\" ] } ");
        Assert.Equal("{\"a\":[1000,null,true,\"\u00e9/\"]}", spaced.print());
        // An empty Hashtable gives null, and both malformed texts must throw FormatException.
        Assert.Null(JSONObjectExt.jsonObjectify(new Hashtable()));
        Assert.Throws<FormatException>(() => JSONObjectExt.decode("{\"a\":}"));
        Assert.Throws<FormatException>(() => JSONObjectExt.decode("[1,2"));
    }

    [Fact]
    public void AdsAreInitialisedOnceAndShownOnReturnOnlyFromMenus()
    {
        Play.Home(Scenes.Arcade);
        Engine.LoadLevel(Scenes.Arcade);
        Play.Wait(0.5f);
        // Loading the arcade twice in a row still logs Initialize once.
        Assert.Single(Play.Log.Split('\n'), l => l.StartsWith("device: Initialize"));
        // Going to the background from the menu requests a full-screen ad; during a running game
        // it does not.
        Engine.Background();
        Assert.Contains("device: Show_FullScreen_Ads", Play.Log);
        Play.Tap("PlayButton");
        Play.Wait(0.5f);
        int before = Play.Log.Length;
        Engine.Background();
        Assert.DoesNotContain("Show_FullScreen_Ads", Play.Log.Substring(before));
        // The banner calls must log top (the default), bottom, then hide, in that order, while
        // OnFullAds(false) adds no line.
        StatusOfGame.instance.OnBannerAds();
        StatusOfGame.instance.OnBannerAds(false);
        StatusOfGame.instance.OnBannerAds(true, false);
        StatusOfGame.instance.OnFullAds(false);
        Assert.Equal("device: Show_Banner_Top_Ads \ndevice: Show_Banner_Bottom_Ads \ndevice: Hide_Banner_Ads \n",
            Play.Log.Substring(before).Replace("\r", ""));
        // The tournament level initialises its own SDK, and returning to the arcade logs a second
        // Initialize.
        Engine.LoadLevel(Scenes.Tournament);
        Assert.Contains("device: DInitExternalAdsSDK", Play.Log);
        Engine.LoadLevel(Scenes.Arcade);
        Assert.Equal(2, Play.Log.Split('\n').Count(l => l.StartsWith("device: Initialize")));
    }

    [Fact]
    public void TheMenuFadesToBlackAfterASecond()
    {
        Play.Start(Scenes.MainScene);
        // The ambient light is still white after 1, about halfway (red 0.4 to 0.6) at 1.5, and
        // black by 2.1.
        Play.Wait(1f);
        Assert.Equal(Color.white.ToString(), RenderSettings.ambientLight.ToString());
        Play.Wait(0.5f);
        Assert.InRange(RenderSettings.ambientLight.r, 0.4f, 0.6f);
        Play.Wait(0.6f);
        Assert.Equal(new Color(0f, 0f, 0f, 1f).ToString(), RenderSettings.ambientLight.ToString());
    }

    [Fact]
    public void SmallBehavioursOnTheScreens()
    {
        // At a screen width of 960 the HUD score font must be 48. The finally block puts the width
        // back to 480, so later starts get that width even if the check fails.
        Screen.width = 960;
        try
        {
            Play.Game();
            Assert.Equal(48, GameObject.Find("PauseButton(Clone)/ScoreText").GetComponent<GUIText>().fontSize);
        }
        finally
        {
            Screen.width = 480;
        }
        Play.Start(Scenes.Arcade);
        Play.Wait(0.1f);
        GUITexture play = GameObject.Find("PlayButton").GetComponent<GUITexture>();
        float lowest = 1f, highest = 0f;
        // Over 60 steps, the play button's alpha must swing between 0.3 and 0.7.
        for (int i = 0; i < 60; i++)
        {
            Engine.Step();
            lowest = Math.Min(lowest, play.color.a);
            highest = Math.Max(highest, play.color.a);
        }
        Assert.Equal(0.3f, lowest, 3);
        Assert.Equal(0.7f, highest, 3);
        // A pause screen opened outside a game hides InAppOffer.
        Play.Open("PauseScreen");
        Assert.False(Play.Shows("InAppOffer"));
        twoDprojection projection = Play.Find<twoDprojection>();
        // twoDprojection's pos must equal the screen point of its own transform.
        Vector3 egg = Camera.main.WorldToScreenPoint(projection.transform.position);
        Assert.Equal(egg.x, projection.pos.x);
        Assert.Equal(egg.y, projection.pos.y);
    }

    [Fact]
    public void SwipingTheSlowMotionIconSlowsTime()
    {
        Play.Game();
        // A _runningTime of 29.5 brings no icon. At 31, frames are stepped until the icon appears.
        StatusOfGame.instance._runningTime = 29.5f;
        Play.Wait(0.2f);
        Assert.Null(GameObject.Find("SlowMotion(Clone)"));
        StatusOfGame.instance._runningTime = 31f;
        while (GameObject.Find("SlowMotion(Clone)") == null) Engine.Step();
        GameObject icon = GameObject.Find("SlowMotion(Clone)");
        Vector3 start = icon.transform.position;
        Play.Wait(0.2f);
        // Over 0.2 the icon moves 1 back in z, keeps its x, and its Spinner turns about 2 degrees.
        Assert.Equal(start.z - 1f, icon.transform.position.z, 3);
        Assert.Equal(start.x, icon.transform.position.x, 3);
        Assert.InRange(icon.transform.Find("Spinner").eulerAngles.y, 1.9f, 2.1f);
        // Swiped on the icon and lifted on it: the icon stays, and a later touch elsewhere takes nothing.
        Play.Wait(5f);
        Play.SwipeAcross(icon.transform);
        Play.Wait(0.3f);
        Play.Touch(new Vector3(100f, 700f, 0f), true);
        Play.Touch(new Vector3(100f, 700f, 0f), false);
        Assert.True(icon.activeSelf);
        Vector3 at = Camera.main.WorldToScreenPoint(icon.transform.position);
        // Touches on the icon and then 200 above it, ending in a lift, collect it and deactivate
        // it.
        Play.Touch(at, true);
        Play.Touch(Camera.main.WorldToScreenPoint(icon.transform.position), true);
        Play.Touch(at + new Vector3(0f, 200f, 0f), true);
        Play.Touch(at + new Vector3(0f, 200f, 0f), false);
        Assert.False(icon.activeSelf);
        Assert.Contains("PowerUp Collected", Play.Log);
        // Collecting it brings deltaTime to 0.01, and a wait of 1 advances Time.time by only 0.3.
        Assert.Equal(0.01f, Time.deltaTime);
        float time = Time.time;
        Play.Wait(1f);
        Assert.Equal(0.3f, Time.time - time, 3);
    }

    [Fact]
    public void ButtonsClickOnlyWhenEnabledPressedAndReleasedOnThem()
    {
        Play.Home(Scenes.MainScene);
        GUITexture sound = GameObject.Find("SoundButton").GetComponent<GUITexture>();
        Vector3 centre = sound.GetScreenRect().center;
        // A press on the centre shows the pressed texture, and dragging away restores SoundOn.
        Play.Touch(centre, true);
        Assert.Equal("SoundOnPressed", sound.texture.name);
        Play.Touch(Vector3.zero, true);
        Assert.Equal("SoundOn", sound.texture.name);
        Play.Touch(Vector3.zero, false);
        // A press that starts off the button and is released on it must not toggle sound.
        Play.Touch(Vector3.zero, true);
        Play.Touch(centre, true);
        Play.Touch(centre, false);
        Assert.Equal(0, PlayerPrefs.GetInt("StdBirdsSounds"));
        // A disabled GUIItemButton ignores even a full tap.
        sound.GetComponent<GUIItemButton>().enabled = false;
        Play.Tap("SoundButton");
        Assert.Equal(0, PlayerPrefs.GetInt("StdBirdsSounds"));
        // An unknown screen name only logs an error and keeps the home page.
        GameManager.instance._ScreenManager.LoadScreen("Nowhere");
        Assert.Contains("ScreenManager: no screen named Nowhere", Play.Log);
        Assert.True(Play.Shows("MyMainPage(Clone)"));
    }

    [Fact]
    public void AScreenSettlesWhenItsItemsArriveAndLeavesAfterThem()
    {
        Play.Home(Scenes.Arcade);
        Play.Tap("PlayButton");
        MyInGameElements hud = Play.Find<MyInGameElements>();
        // The HUD starts in Entering, and a PauseButton tap is ignored while it enters.
        Assert.Equal(eGUI_ITEMS_MANAGER_STATE.Entering, hud.meState);
        Play.Tap("PauseButton");
        Assert.Equal(StatusOfGame._gameStates.RUNNING, StatusOfGame.instance._currentState);
        Play.Wait(0.3f);
        Assert.Equal(eGUI_ITEMS_MANAGER_STATE.Settled, hud.meState);
        // After 0.3 it is Settled, with the score text at its resting position.
        Assert.Equal(new Vector3(0.875f, 0.743f, 2f), hud._ScoreText.transform.position);
        Play.Tap("PauseButton");
        Assert.Equal(eGUI_ITEMS_MANAGER_STATE.Exiting, hud.meState);
        // The Unity object stays alive while Exiting and is destroyed within 0.3.
        Assert.True(hud);
        Play.Wait(0.3f);
        Assert.False(hud);
    }
}
