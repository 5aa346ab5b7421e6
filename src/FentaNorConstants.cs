/*
 * Static flags and counters that persist across Application.LoadLevel calls, because static fields
 * outlive scenes. Scene scripts set and clear them to track ad, menu and GUI state.
 */
using UnityEngine;


public static class FentaNorConstants
{
    public const string FENTANOR_GAME_ID = "YOUR_FENTANOR_GAME_ID";
    public const string FENTANOR_GAME_SECRET = "YOUR_FENTANOR_GAME_SECRET";
    
    public static bool _BallEnvReset = false;
    public static int _BallCount = 0;

    public static int _FentaNorMenuLoadCount = 0;
    public static bool _AdsLoaded = false;
    public static bool _OnLaunchLoaded = false;
    public static bool _GUILoad = false;
}
