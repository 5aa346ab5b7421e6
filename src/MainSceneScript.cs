/*
 * Drives the home screen. It sets ad and analytics state, restores the sound and tutorial toggles
 * from PlayerPrefs, and answers button presses by loading game scenes, opening the score board,
 * switching screens or flipping settings. Awake restores the visuals. Start then calls the base
 * Init and looks up the background music source, which the arcade branch and LoadScene reuse to
 * play the start clip. Purchase results arrive through OnReceiver, which records ad removal.
 */
using UnityEngine;

public class MainSceneScript : GUIItemsManager
{
    public GUITexture _GameCenter;

    public AudioClip onGameStartClip;
	public GUIItemButton _MoreGamesButton;
    public AudioClip buttonPressClip;
    /// <summary>
    /// Looked up by path in Start, so the scene-loading handlers depend on Start having run and on
    /// that object being in the scene.
    /// </summary>
    private AudioSource gamemusic;

    public GUITexture _HelpImage;
    public Texture2D[] _ImageArr;

    public GUITexture _SoundImage;
    public GUIItemButton _SoundButton;
    public Texture2D[] _SoundImageNormal;
    public Texture2D[] _SoundImagePressed;

    public GameObject OptoutPref;
    public GameObject SoundBtn;
    public GameObject SoundImage;

    public GameObject _TutorialsOn;
    public GameObject _TutorialsOff;
    public enum eTutorialsStates
    {
        None, TutorialsOn, TutorialsOff
    }
    /// <summary>
    /// Passing None to TutorialStates only refreshes the toggle objects from the saved value and
    /// writes nothing.
    /// </summary>
    public eTutorialsStates _eTutorialsStates = eTutorialsStates.None;
    void Awake()
    {
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
        if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Custom)
        {
			_MoreGamesButton.gameObject.SetActive(false);
        }
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "Home");
        _HelpImage.texture = _ImageArr[0];
        // "StdBirdsSounds" 0 (also the default when unset) pairs index 0 of the sound texture
        // arrays with full volume, and 1 pairs index 1 with silence. Any other stored value leaves
        // both the textures and the volume untouched.
        if (PlayerPrefs.GetInt("StdBirdsSounds") == 0)
        {
            _SoundImage.texture = _SoundImageNormal[0];
            _SoundButton._texNormalState = _SoundImageNormal[0];
            _SoundButton._texSelectedState = _SoundImagePressed[0];
            _SoundButton._texHoverState = _SoundImagePressed[0];
            _SoundButton._texDisabledState = _SoundImageNormal[0];
            AudioListener.volume = 1f;
        }
        else if (PlayerPrefs.GetInt("StdBirdsSounds") == 1)
        {
            _SoundImage.texture = _SoundImageNormal[1];
            _SoundButton._texNormalState = _SoundImageNormal[1];
            _SoundButton._texSelectedState = _SoundImagePressed[1];
            _SoundButton._texHoverState = _SoundImagePressed[1];
            _SoundButton._texDisabledState = _SoundImageNormal[1];
            AudioListener.volume = 0f;
        }

        TutorialsPageEnable();
    }

    void Start ()
    {
        Init();
        gamemusic = GameObject.Find("/SoundManager/BackGroungSound2").GetComponent<AudioSource>();
        // Banner ads are hidden again on entry, in OnEntryAnimationComplete, after the entry
        // animation.
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty);
    }

    public override void OnBackButton()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty);
    }

    public override void OnExitAnimationComplete()
    {
		// "Help" moves from 0 to 1 when this screen exits; other values are left alone. The pause
		// screen reads this flag to choose between the resume countdown and the tutorial.
		if (PlayerPrefs.GetInt("Help") == 0)
		{
			PlayerPrefs.SetInt ("Help",1);
		}
        Debug.Log("On Exit finished");
    }

    public override void OnEntryAnimationComplete()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty);
    }
 
    public override void OnSelectedEvent(GUIItem item)
    {
        // Presses are ignored until the manager reaches Settled, so clicks during entry or exit
        // animations do nothing.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);     
           
            Debug.Log("----- In Derived class event handle : " + item.name);

            // The arcade check is a separate if, outside the chain that starts at MultiplayerMode;
            // item names differ, so only one branch runs.
            if (item.name == "ArcadeMode")
            {
                // The loading image is created before the scene load is requested, and the music
                // is switched to the start clip afterwards.
                Instantiate(FentaNorHandler.Instance._LoadingImage);
                Application.LoadLevel("StupidBird");

                gamemusic.clip = onGameStartClip;
                gamemusic.Play();                         //sound when game starts
            }

            if (item.name == "MultiplayerMode")
            {
                Instantiate(FentaNorHandler.Instance._LoadingImage);
                LoadScene();
            }
            else if (item.name == "StatsButton")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score, string.Empty);

                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "GameCenter");
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Social_Leaderboard");
            }
			else if (item.name == "HelpButton")
            {
				_screenManager.LoadScreen("TutorialPage1");
				

			}	
			else if (item.name == "SoundButton")
			{
				// Toggles the stored sound value: 0 becomes 1 with muted textures and volume 0,
				// and 1 becomes 0 with full volume. Other values change nothing.
				if (PlayerPrefs.GetInt("StdBirdsSounds") == 0)
				{
					_SoundImage.texture = _SoundImageNormal [1];
                    _SoundButton._texNormalState = _SoundImageNormal[1];
                    _SoundButton._texSelectedState = _SoundImagePressed[1];
                    _SoundButton._texHoverState = _SoundImagePressed[1];
                    _SoundButton._texDisabledState = _SoundImageNormal[1];
                    AudioListener.volume = 0f;
					PlayerPrefs.SetInt("StdBirdsSounds", 1);
                    
				} else if (PlayerPrefs.GetInt("StdBirdsSounds") == 1)
				{
					_SoundImage.texture = _SoundImageNormal[0];
                    _SoundButton._texNormalState = _SoundImageNormal[0];
                    _SoundButton._texSelectedState = _SoundImagePressed[0];
                    _SoundButton._texHoverState = _SoundImagePressed[0];
                    _SoundButton._texDisabledState = _SoundImageNormal[0];
                    AudioListener.volume = 1f;
					PlayerPrefs.SetInt("StdBirdsSounds", 0);
                }
            }
            if (item.name == "TutorialsOn")
            {
                // The tutorial toggles play the click a second time, on top of the one played for
                // every settled press.
                AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
                TutorialStates(eTutorialsStates.TutorialsOn);
            }
            if (item.name == "TutorialsOff")
            {
                AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
                TutorialStates(eTutorialsStates.TutorialsOff);
            }
        }
    }

    private void LoadScene()
    {
        Application.LoadLevel("StupidBirdFentanor");

        gamemusic.clip = onGameStartClip;
        gamemusic.Play();                         //sound when game starts
    }

    private void OnReceiver(eEXTERNAL_REQ_TYPE eReq, string strData, string strResult)
    {
        // Only a result of "true" is acted on. A non-consumable purchase removes ads and logs the
        // event, and a consumable result is ignored here.
        if (strResult == "true")
        {
            switch (eReq)
            {
                case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
                    RemoveAds();
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "IAP_RemoveAdsFullVersion_Home_0.99");
                    break;
                case eEXTERNAL_REQ_TYPE.InAppConsumable:
                    break;
                default:
                    break;
            }
        }
    }

    private void RemoveAds()
    {
        // Sets the persistent flag first, then hides the scene object named "RemoveAdds" if one is
        // active.
        PlayerPrefs.SetInt("IsAdsRemoved", 1);
        if (GameObject.Find("RemoveAdds") != null)
            GameObject.Find("RemoveAdds").SetActive(false);
    }
    private void TutorialsPageEnable()
    {
        TutorialStates(eTutorialsStates.None);
    }
    /// <summary>
    /// Writes the chosen value first, then sets visibility from the stored value. A value of 1
    /// shows the Off object and hides On, and 0 (also unset) does the reverse. Any other value
    /// leaves both objects as they are.
    /// </summary>
    private void TutorialStates(eTutorialsStates pValue)
    {
        switch (pValue)
        {
            case eTutorialsStates.TutorialsOn:
                PlayerPrefs.SetInt("Tutorials", 1);
                break;
            case eTutorialsStates.TutorialsOff:
                PlayerPrefs.SetInt("Tutorials", 0);
                break;
        }
        switch (PlayerPrefs.GetInt("Tutorials"))
        {
            case 1:
                Debug.Log("TutorialsOn");
                _TutorialsOn.SetActive(false);
                _TutorialsOff.SetActive(true);
                break;
            case 0:
                Debug.Log("TutorialsOff");
                _TutorialsOn.SetActive(true);
                _TutorialsOff.SetActive(false);
                break;
        }
    }
}
