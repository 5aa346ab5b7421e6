/*
 * Holds the game's current state as a shared singleton and moves it between running, paused,
 * revive and game over. Each change is passed on to every AIManager, the super flick icons and the
 * background full-screen ad flag. Pause and revive stop the AI and hide the icons, while resume
 * and restart bring them back. Game over runs once per round: it saves and submits a new Arcade
 * best score and loads the screen for the current mode. The class also wraps banner and
 * full-screen ad requests.
 */
using UnityEngine;

public class StatusOfGame : MonoBehaviour
{
    /// <summary>
    /// Seconds spent in RUNNING; time spent paused, in revive or at game over is not counted, and
    /// restart sets it back to zero.
    /// </summary>
    public float _runningTime = 0;

    public _gameStates _currentState = _gameStates.NOT_STARTED;
    public static StatusOfGame instance = null;
    public AIGenerationManager _aiGenerationManager;
    public AIGenerationFrequency _aiLevelManager;
    public AIManager[] _aiManager;
    public ScreenManager _screenManager;
    public ScoreManager _scoreManager;
    public SuperFlickManager _superFlickManager;

    public enum _gameStates
    {
        NOT_STARTED,
        RUNNING,
        PAUSED,
        RESTART,
        REVIVE,
        GAMEOVER
    }

    void Start()
    {
    }

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (_currentState == _gameStates.RUNNING)
            _runningTime += Time.deltaTime;
    }

    public void InitializeGame()
    {
        _aiGenerationManager.Init();
        _currentState = _gameStates.RUNNING;
        _superFlickManager.EnableIcons();
    }

    public void OnGamePause()
    {
        _currentState = _gameStates.PAUSED;
        foreach (AIManager AIManagerData in _aiManager)
        {
            AIManagerData.OnPauseStopAI();
        }
        _superFlickManager.DisableIcons();

        // Pause and game over set the background full-screen ad flag to Activate; resume and
        // restart set it back to Deactivate.
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
    }

    public void RevivePopUp()
    {
        _currentState = _gameStates.REVIVE;
        foreach (AIManager AIManagerData in _aiManager)
        {
            AIManagerData.OnPauseStopAI();
        }
        _superFlickManager.DisableIcons();
    }

    public void OnGameResume()
    {
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
        _currentState = _gameStates.RUNNING;
        foreach (AIManager AIManagerData in _aiManager)
        {
            AIManagerData.OnResumeMoveAI();
        }
        _superFlickManager.EnableIcons();
    }

    public void OnGameRestart()
    {
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
        // Resets the FentaNor power-up flag, which TapForPowerUps requires to be at least 1.
        PlayerPrefs.SetInt("FentanorSuperFlick", 1);
        _runningTime = 0;
        _aiGenerationManager.Init();
        foreach (AIManager AIManagerData in _aiManager)
        {
            AIManagerData.OnGameRestart();
        }
        // Difficulty fields are cleared before Init is called on the level manager.
        _aiLevelManager._currentDifficulty = 0;
        _aiLevelManager._mfLastUpdateTime = 0;
        _aiLevelManager.Init();
        _scoreManager.Init();
        // Removes objects tagged CrackEgg that are left over from the previous round.
        GameObject[] obj = GameObject.FindGameObjectsWithTag("CrackEgg");
        foreach (GameObject egg in obj)
        {
            Destroy(egg);
        }
        _superFlickManager.EnableIcons();
        _scoreManager.EnableScoreElements();
    }

    public void OnGameOver()
    {
        // Guards against repeat calls, so the best score is saved and the screen is loaded only
        // once per game over.
        if(instance._currentState!=_gameStates.GAMEOVER)
        {
            if (GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.Arcade)
            {
                // Only Arcade mode compares and stores the best score; the score is sent as a
                // string.
                if (_scoreManager._currentScore > PlayerPrefs.GetInt("DB_BestScore"))
                {
                    int _mCurrentScore = _scoreManager._currentScore;
                    PlayerPrefs.SetInt("DB_BestScore", _mCurrentScore);
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score,string.Empty + _mCurrentScore,null);
                }               
            }
            _currentState = _gameStates.GAMEOVER;
            _superFlickManager.DisablePowerUp();
            _superFlickManager.DisableIcons();
            if (GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.FentaNor)
            {
                _screenManager.LoadScreen("FentanorGameOverScreen");
            }
            else
            {
                _screenManager.LoadScreen("GameOverScreen2");
            }
            _scoreManager.DisableScoreElements();
            ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
        }
    }

    void OnApplicationPause(bool paused)
    {

    }

    public void OnFullAds(bool isShow = true)
    {
        // Passing false sends no request; it does not hide an ad that is already showing.
        if (isShow == false) {
            return;
        }
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null);
    }
    public void OnBannerAds(bool isTop = true,bool isShow = true)
    {
        // Hiding ignores isTop and removes the banner wherever it is.
        if (isShow == false)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
            return;
        }
        if (isTop == true)
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
        else
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
    }
}
