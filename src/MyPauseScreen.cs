/*
 * Runs the pause screen. Awake logs analytics, hides purchase and leaderboard items in the Custom
 * build, and restores the help and sound toggles from PlayerPrefs. Start initializes the base
 * manager, shows the stored "SuperFlick" count and schedules a full-screen ad. Buttons resume
 * through the countdown screen or the tutorial depending on the "Help" flag, restart the run, open
 * stores or flip settings. Purchases report back through OnReceiver, which removes ads or adds 50
 * to the "SuperFlick" count and refreshes its label.
 */
using UnityEngine;

public class MyPauseScreen : GUIItemsManager
{
    public AudioClip buttonPressClip;
    string ButtonEvent = string.Empty;
    public GUIItemButton _RemoveAdsButton;
    public GUIItemButton _PowerUpPurchase;
    public GUIItemButton _Leaderboard;
    public GUITexture _GameCenter;
    public GameObject[] TeleKins;

    public GUITexture _HelpImage;
    public Texture2D[] _ImageArr;

    public GUITexture _SoundImage;
    public Texture2D[] _SoundImageArr;


    void Awake()
    {
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "Pause");
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "GamePlay_Pause_Pause");
        // The remove-ads button is hidden in every build type.
        _RemoveAdsButton.gameObject.SetActive(false);
        if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Custom)
        {
            // In the Custom build, the TeleKins objects and the leaderboard are hidden at once
            // here. CustomConditions repeats this 0.2 s later and also hides the power-up purchase
            // button.
            for (int i = 0; i < TeleKins.Length; i++)
            {
                TeleKins[i].SetActive(false);
            }
            _Leaderboard.gameObject.SetActive(false);
        }
        // "Help" 1 selects texture index 1, and any other value selects index 0.
        if (PlayerPrefs.GetInt("Help") == 1)
        {
        
            _HelpImage.texture = _ImageArr[1];
        }
        else
        {
           
            _HelpImage.texture = _ImageArr[0];
        }
        if (PlayerPrefs.GetInt("StdBirdsSounds") == 0)
        {
            _SoundImage.texture = _SoundImageArr[0];
            AudioListener.volume = 1f;
        }
        else if (PlayerPrefs.GetInt("StdBirdsSounds") == 1)
        {
            _SoundImage.texture = _SoundImageArr[1];
            AudioListener.volume = 0f;
        }
        // Invoked by method name, so the string must match CustomConditions exactly.
        Invoke("CustomConditions", 0.2f);
    }
    void  CustomConditions()
    {
        switch (ExternalInterfaceHandler.Instance.BuildType)
        {
            case eEXTERNAL_Build_Type.Free:
                break;
            case eEXTERNAL_Build_Type.FreeWithAlphonso:
                break;
            case eEXTERNAL_Build_Type.Premium:
                break;
            case eEXTERNAL_Build_Type.Custom:
                for (int i = 0; i < TeleKins.Length; i++)
                    TeleKins[i].SetActive(false);
                _PowerUpPurchase.gameObject.SetActive(false);
                _Leaderboard.gameObject.SetActive(false);
                break;
        }
    }
    void Start()
    {
        Init();
        // The label is found by an absolute path built from this object's name, so it resolves
        // only when the screen sits at the scene root. A missing label is skipped.
        GameObject textupdate1 = GameObject.Find("/" + gameObject.name + "/TextTelknsLeft");
        if (textupdate1 != null)
            textupdate1.GetComponent<GUIText>().text = PlayerPrefs.GetInt("SuperFlick").ToString();
        // The full-screen ad request is delayed 0.4 s after Start.
        Invoke("LoadFullScreenAd", 0.4f);
    }
    void LoadFullScreenAd() {

        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "2");
    }

    public override void OnBackButton()
    {
        // Back behaves like Resume when "Help" is 1: it requests a top banner with "2" and loads
        // the countdown screen. Otherwise it opens the tutorial without the click sound.
        if (PlayerPrefs.GetInt ("Help") == 1)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, "2");
			_screenManager.LoadScreen ("CounterScreen3");
            AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
		}
		else
		{
			_screenManager.LoadScreen ("TutorialPage1");
		}

    }
    public override void OnEntryAnimationComplete()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty);
    }
    public override void OnExitAnimationComplete()
    {
		// Leaving the screen marks help as seen by moving 0 to 1.
		if (PlayerPrefs.GetInt("Help") == 0)
		{
			PlayerPrefs.SetInt ("Help",1);
		}
    }

    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
			AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);

            ButtonEvent = item.name;
            Debug.Log("----- In Derived class event handle : " + item.name);

            // This is a separate if; the else-if chain begins at MenuButton.
            if (item.name == "MenuItem2")
            {
                _screenManager.LoadScreen("GUI_PauseScreen");
            }

            if (item.name == "MenuButton")
            {
                // The shared state is set to NOT_STARTED before the scene reload is requested.
                StatusOfGame.instance._currentState = StatusOfGame._gameStates.NOT_STARTED;

                Application.LoadLevel("StupidBird");
            }
            else if (item.name == "MenuItem1")         //main-menu
            {              
                _screenManager.LoadScreen("GUI_HomeScreen");
            }
            else if (item.name == "ResumeButton")
            {
				if (PlayerPrefs.GetInt ("Help") == 1)
				{
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty);
    				_screenManager.LoadScreen ("CounterScreen3");
				}
				else
				{
					_screenManager.LoadScreen ("TutorialPage1");
				}
            }
            else if (item.name == "RestartButton")
            {
                // With "Help" at 1, the game restarts directly: the PauseButton screen loads, the
                // state is set to RUNNING, then OnGameRestart is called. Otherwise the state
                // becomes RESTART, the tutorial page opens, and no OnGameRestart call is made
                // here.
                PowerUpsHandler.instance.CountPowerUp=1;
				if (PlayerPrefs.GetInt ("Help") == 1)
				{
                    _screenManager.LoadScreen("PauseButton");
                    StatusOfGame.instance._currentState = StatusOfGame._gameStates.RUNNING;
                    StatusOfGame.instance.OnGameRestart();
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty);
    
				}
				else
				{
                   
                    StatusOfGame.instance._currentState = StatusOfGame._gameStates.RESTART;
                    _screenManager.LoadScreen("TutorialPage1");
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty);

                }

                AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "GamePlay_Play_RestartOnPause");
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "Restart");
                
            }
            else if (item.name == "StatsButton")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score, string.Empty);
            }
            else if (item.name == "RemoveAdds")
            {
                // OnReceiver is passed as the callback that gets the purchase result.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", OnReceiver);
            }
            else if (item.name == "PowerUpPurchase")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "1", OnReceiver);
            }
            else if (item.name == "HelpButton")
            {
                Debug.Log("Help Button");
                // Flips "Help" between 1 and 0, and the help image index always matches the new
                // value.
                if (PlayerPrefs.GetInt("Help") == 1)
				{
					PlayerPrefs.SetInt("Help", 0);
					_HelpImage.texture = _ImageArr [0];
				} else
				{
					PlayerPrefs.SetInt("Help", 1);
					_HelpImage.texture = _ImageArr [1];
				}
			}
			else if (item.name == "SoundButton")
			{
				// Same toggle as the home screen: 0 becomes 1 (muted, texture 1) and 1 becomes 0
				// (full volume, texture 0).
				if (PlayerPrefs.GetInt("StdBirdsSounds") == 0)
				{
					_SoundImage.texture = _SoundImageArr [1];
					AudioListener.volume = 0f;
					PlayerPrefs.SetInt("StdBirdsSounds", 1);
				} else if (PlayerPrefs.GetInt("StdBirdsSounds") == 1)
				{
					_SoundImage.texture = _SoundImageArr [0];
					AudioListener.volume = 1f;
					PlayerPrefs.SetInt("StdBirdsSounds", 0);
				}
			}
        }
    }
    private void OnReceiver(eEXTERNAL_REQ_TYPE eReq, string strData, string strResult)
    {
        if (strResult == "true")
        {
            switch (eReq)
            {
                case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
                    RemoveAds();
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "IAP_RemoveAdsFullVersion_Pause_0.99");
                    break;
                case eEXTERNAL_REQ_TYPE.InAppConsumable:
                    // Adds 50 to the stored count, so 20 becomes 70. The label is then looked up
                    // by the same root path as in Start.
                    int iValue = PlayerPrefs.GetInt("SuperFlick");
                    iValue += 50;
                    PlayerPrefs.SetInt("SuperFlick", iValue);
                    GameObject textupdate = GameObject.Find("/" + gameObject.name + "/TextTelknsLeft");
                    textupdate.GetComponent<GUIText>().text = PlayerPrefs.GetInt("SuperFlick").ToString();
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Offers_10MultiShots_Pause_0.99");
                    break;
                default:
                    break;
            }
        }
    }

    private void RemoveAds()
    {
        // The persistent flag is set before any object named "RemoveAdds" is hidden.
        PlayerPrefs.SetInt("IsAdsRemoved", 1);
        if (GameObject.Find("RemoveAdds") != null)
            GameObject.Find("RemoveAdds").SetActive(false);
    }
}
