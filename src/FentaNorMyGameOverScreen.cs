/*
 * Game-over screen that logs analytics, shows the score and, in M_Sports_Mode, posts the score to
 * FentaNorHandler shortly after opening. It records _GameOverTime, which FentaNorHandler.LoadScene
 * compares against to choose between reloading and a delayed replay button. FentaNorHandler
 * callbacks hide and restore the play button through DisableButton and PlayButtonEnable. Button
 * presses are handled only once the GUI manager has settled.
 */
using UnityEngine;

public class FentaNorMyGameOverScreen : GUIItemsManager
{
	public AudioClip buttonPressClip;
	private float loadTime;
	public float delay;
	public GUIText _CurrentScore;
	
	private bool changed;
	
	private bool _gameOverPlayed;

    public float _GameOverTime;

    string ButtonEvent = string.Empty;

    public bool _Ads = true;


    public GameObject _PlayButton;
    public bool _GameOver = false;
	void Awake()
	{
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "GameOver", null);
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "GamePlay_GameOver_GameOver", null);
		// Sets the shared power-up count back to 1 each time the screen opens.
		PowerUpsHandler.instance.CountPowerUp = 1;
        if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
        {
            // PostScore runs 0.1 s later, after Start has filled in the score text.
            Invoke("PostScore", 0.1f);
        }
        // realtimeSinceStartup keeps counting while Time.timeScale is zero, so the four-second
        // replay window is measured in real time.
        _GameOverTime = Time.realtimeSinceStartup;
	}
	void Start () 
	{
		Init();
		_CurrentScore.text = ScoreManager.instance.GetScore().ToString();
		loadTime=Time.time;
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
        
	}
    void PostScore()
    {
        Debug.Log("Alex Doe Post score called");
        FentaNorHandler.Instance.fentaNorPostScore(ScoreManager.instance._currentScore);
    }
    public void PlayButtonEnable()
    {
        // Does nothing unless FentaNorHandler has marked a replay as loadable. EnableButton calls
        // this after 2 s, so a Shown callback arriving within that delay clears the flag and keeps
        // the button hidden.
        if (FentaNorHandler.Instance._PlayAgainLoad)
        {               
            _PlayButton.SetActive(true);
            _PlayButton.GetComponent<GUITexture>().enabled = true;
            _PlayButton.GetComponent<GUIItemButton>().enabled = true;        
        }
    }
    public void EnableButton()
    {
        Invoke("PlayButtonEnable", 2f);
    }
    public void DisableButton()
    {
        _PlayButton.SetActive(false);
        _PlayButton.GetComponent<GUITexture>().enabled = false;
        _PlayButton.GetComponent<GUIItemButton>().enabled = false;
    }
	void CallFullScreen()
	{
	}
	public override void OnBackButton()
	{
		AudioSource.PlayClipAtPoint(GameManager.instance._ButtonClick, Vector3.zero);
		// The state reset runs after LoadLevel is requested; the new scene loads at the end of the
		// frame, so these lines still execute.
		Application.LoadLevel("MainScene");
        StatusOfGame.instance._currentState = StatusOfGame._gameStates.NOT_STARTED;
        CallFullScreen();
	}
	public override void OnSelectedEvent (GUIItem item)
	{
		// Clicks are ignored until the manager reaches the Settled state.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			AudioSource.PlayClipAtPoint(GameManager.instance._ButtonClick, Vector3.zero);
			
			ButtonEvent = item.name;
			if(item.name == "PlayAgain")
			{
				Application.LoadLevel(Application.loadedLevel);
			}
			else if(item.name == "MenuButton")
			{
				_screenManager.LoadScreen("MyMainPage");
                StatusOfGame.instance._currentState = StatusOfGame._gameStates.NOT_STARTED;
			}
		}
	}
	
	public override void OnExitAnimationComplete ()
	{
	}
}
