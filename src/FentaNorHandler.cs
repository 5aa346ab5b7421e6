/*
 * Receives tournament-mode callbacks and turns them into screen and scene changes. Start
 * initialises and shows the tournament GUI once, gated by FentaNorConstants._GUILoad, and clears
 * that flag in other modes. The Shown and Hidden callbacks toggle play buttons on whichever screen
 * clone is open. LoadScene chooses between enabling home-screen play, reloading the level, or
 * offering a delayed replay on the game-over screen. _PlayAgainLoad is shared with
 * FentaNorMyGameOverScreen, whose PlayButtonEnable checks it.
 */
using UnityEngine;

public class FentaNorHandler : MonoBehaviour 
{
	public static FentaNorHandler Instance;
    /// <summary>
    /// Only LoadScene sets this, when a replay comes within four seconds of game over. After that,
    /// the Shown and Hidden callbacks hide and restore the game-over play button.
    /// </summary>
    bool mLowScoreReplayOption = false;
    public bool _PlayAgainLoad = false;

    public Transform _LoadingImage;
    /// <summary>
    /// Static, so the last posted score survives scene reloads.
    /// </summary>
    static double score = 0;
	void Awake()
	{
        Debug.Log("Script is loaded. Setting delegate");
        Instance = this;
	}
	// Use this for initialization
	void Start () 
	{
        if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
        {
            if (!FentaNorConstants._GUILoad)
            {
            
                fentaNorInit();
            }
        }
        else
        {
            DeInit();
            FentaNorConstants._GUILoad = false;
        }

        // _GUILoad is set after this check, so the show runs only on the first Start in the mode.
        // It runs again only after FentaNorError or the pause menu clears the flag.
        if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
        {
            if (!FentaNorConstants._GUILoad)
                fentaNorShow();
            FentaNorConstants._GUILoad = true;
        }
	}
    public void fentaNorInit()
    {
        Debug.Log("Calling FentaNorUnity.Init");
    }

    public void fentaNorShow()
    {
        Debug.Log("Calling FentaNorUnity.Show");
    }
    public void fentaNorGameStarted()
    {
        Debug.Log("Calling FentaNorUnity.GameStarted");
    }
    public void fentaNorPostScore(int pTotalScore)
    {
        Debug.Log("Calling FentaNorUnity.PostScore");
        score = pTotalScore;
    }
    public void FentaNorPlay()
    {
        Debug.Log("FentaNorDelegate: FentaNorPlay");
        if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
        {

        }

        LoadScene();
    }

    public void FentaNorShown()
    {
        Debug.Log("FentaNorDelegate: FentaNorShown");
        Debug.Log("Sam Carter FentaNorShown");
        // GameObject.Find matches the runtime clone name of the instantiated screen prefab. If
        // that screen is not open, the call is skipped.
        if (GameObject.Find("MyMainPage(Clone)"))
        {
            GameObject.Find("MyMainPage(Clone)").GetComponent<MyHomeScreenManager>().DisablePlay();
        }
        if (mLowScoreReplayOption && GameObject.Find("FentanorGameOverScreen(Clone)"))
        {
            GameObject.Find("FentanorGameOverScreen(Clone)").GetComponent<FentaNorMyGameOverScreen>().DisableButton();
            _PlayAgainLoad = false;
        }
    }

    public void FentaNorHidden()
    {
        Debug.Log("FentaNorDelegate: FentaNorHidden");
        Debug.Log("Sam Carter FentaNorHidden");
        if (mLowScoreReplayOption && GameObject.Find("FentanorGameOverScreen(Clone)"))
        {
            _PlayAgainLoad = true;
            GameObject.Find("FentanorGameOverScreen(Clone)").GetComponent<FentaNorMyGameOverScreen>().PlayButtonEnable();
        }
        
    }
    public void DeInit()
    {
    }
    public void LoadScene()
    {
        

        if (GameObject.Find("MyMainPage(Clone)"))
        {
            GameObject.Find("MyMainPage(Clone)").GetComponent<MyHomeScreenManager>().EnablePlay();
            
        }
        // Zero means the menu has not been counted since the mode was entered; GameSceneHandler
        // increments the count one second after its Awake.
        if (FentaNorConstants._FentaNorMenuLoadCount == 0)
        {
            if (GameObject.Find("MyMainPage(Clone)"))
            {
                GameObject.Find("MyMainPage(Clone)").GetComponent<MyHomeScreenManager>().PlayButtonEnable();
            }
        }
        else if (GameObject.Find("MyMainPage(Clone)"))
        {
            GameObject.Find("MyMainPage(Clone)").GetComponent<MyHomeScreenManager>().PlayButtonEnable();
        }
        else if (GameObject.Find("FentanorGameOverScreen(Clone)"))
        {
            // A replay request more than four real seconds after the game-over screen opened
            // reloads the level at once. For example, game over at 10.0 s and a request at 15.2 s
            // gives 5.2 > 4.0, so the level reloads. A request at 12.0 s instead arms the delayed
            // replay button.
            if ((Time.realtimeSinceStartup - GameObject.Find("FentanorGameOverScreen(Clone)").GetComponent<FentaNorMyGameOverScreen>()._GameOverTime) > 4.0f)
            {
                // Pending Invoke calls on this handler are cancelled before the reload.
                CancelInvoke();
                Application.LoadLevel(Application.loadedLevel);
            }
            else
            {
                mLowScoreReplayOption = true;
                _PlayAgainLoad = true;
                GameObject.Find("FentanorGameOverScreen(Clone)").GetComponent<FentaNorMyGameOverScreen>().EnableButton();
            }
        }
    }
    public void ShowGUI()
    {
    }
    /// <summary>
    /// Parameterless overload used as a callback. It opens the game-over screen and sets the state
    /// to GAMEOVER, while the int overload only stores the score.
    /// </summary>
    public void FentaNorPostScore()
    {
        Debug.Log("FentaNorDelegate: FentaNorPostScore");
        Debug.Log("Sam Carter FentaNorPostScore");
        GameManager.instance._ScreenManager.LoadScreen("FentanorGameOverScreen");
        StatusOfGame.instance._currentState = StatusOfGame._gameStates.GAMEOVER;
    }

    /// <summary>
    /// On any error the GUI flag is cleared so the next Start initialises again, and scene index 1
    /// is loaded.
    /// </summary>
    public void FentaNorError(string pStates)
    {
        Debug.Log("pStates  " + pStates + "End");
        FentaNorConstants._GUILoad = false;
        DeInit();
        Application.LoadLevel(1);
    }
}
