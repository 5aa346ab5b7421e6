/*
 * Drives the home screen. Awake sets ads, analytics, sound and button state from PlayerPrefs and
 * the game-mode handlers, and schedules mode-specific changes through Invoke. Start finds the
 * music source that a Play press switches to onGameStartClip. Presses arrive through
 * OnSelectedEvent once Settled, and they load screens, send external requests or flip the sound
 * and tutorial preferences.
 */
using UnityEngine;

public class MyHomeScreenManager : GUIItemsManager
{
	public AudioClip buttonPressClip;
	private AudioSource gamemusic;

	public enum eTutorialsStates
	{
		None,
		TutorialsOn,
		TutorialsOff
	}

	public GUITexture _GameCenter;
	public AudioClip onGameStartClip;
	public GUIItemButton 				_MoreGamesButton;

	public GUITexture _HelpImage;
	public Texture2D[] _ImageArr;
	
	public GUITexture _SoundImage;
	public Texture2D[] _SoundImageArr;

	public GameObject SoundBtn;
	public GameObject SoundImage;

	public GameObject HelpBtn;

	public GameObject BestScore;
	public GameObject BestScoreText;
	
	public GameObject PlayBtn;

	public GameObject QuitPnl;

	public GUITexture _PlayBtn;
	public Texture2D _PlayTexture;

	public GameObject _BackButton;
	
	public GameObject _TutorialsOn,_TutorialsOff;

	public eTutorialsStates _eTutorialsStates;
	
	void Awake ()
	{

		// Home turns full-screen background ads on; the in-game screen sets the same property to
		// Deactivate.
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;

		if(ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Custom) {
			_MoreGamesButton.gameObject.SetActive(false);
		}
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen,"Home",null);
		
		if (PlayerPrefs.GetInt("Help") == 1) {
			_HelpImage.texture = _ImageArr[0];				
		}
		else{
			_HelpImage.texture = _ImageArr[0];
		}
		
		// StdBirdsSounds 0 means sound on and 1 means muted; any other stored value leaves the
		// icon and volume untouched.
		if (PlayerPrefs.GetInt("StdBirdsSounds") == 0) {
			_SoundImage.texture = _SoundImageArr[0];
			AudioListener.volume = 1;
			}
		else if (PlayerPrefs.GetInt("StdBirdsSounds") == 1) {
            _SoundImage.texture = _SoundImageArr[1];
			AudioListener.volume = 0;
        }


 		ScoreManager.instance._currentScore = 0;

			// Scheduled through Invoke instead of being called directly, so the mode check runs
			// after Awake returns.
			Invoke("FentanorCheckCondition",0);
		
		// In M_Sports_Mode the back button's GUIItemButton is switched on after 2 seconds, and
		// DisableLoadingIndicator is called after 10.
		if(GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
		{
			Invoke("BackButtonEnable",2f);
			Invoke("DisableLoadingIndicator",10f);

		}
		else
		{
		}
		

		if(GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
		{
			// Hides the play button at 0.03 s and shows it again at 0.04 s, leaving it active with
			// _PlayTexture.
			Invoke("PlayButtonDisable",0.03f);
			Invoke("PlayButtonEnable",0.04f);
			_PlayBtn.texture = _PlayTexture;
		}
		// Passing None only syncs the tutorial toggle buttons with the stored Tutorials value.
		TutorialsPageEnable();
	
	}
	
	/// <summary>
	/// Reactivates the play button object and both its texture and button components; EnablePlay
	/// does the same.
	/// </summary>
	public void PlayButtonEnable()
	{
	
			_PlayBtn.gameObject.SetActive(true);
			_PlayBtn.GetComponent<GUITexture>().enabled = true;
			_PlayBtn.GetComponent<GUIItemButton>().enabled = true;
			_PlayBtn.texture = _PlayTexture;
	}
	
	public void PlayButtonDisable()
	{
		_PlayBtn.gameObject.SetActive(false);
		_PlayBtn.GetComponent<GUITexture>().enabled = false;
	}

	public void BackButtonEnable()
	{
		_BackButton.GetComponent<GUIItemButton>().enabled = true;
	}

		public void EnablePlay()
	{
		_PlayBtn.gameObject.SetActive(true);
		_PlayBtn.GetComponent<GUITexture>().enabled = true;
		_PlayBtn.GetComponent<GUIItemButton>().enabled = true;
		_PlayBtn.texture = _PlayTexture;
	}
	
	/// <summary>
	/// Acts on the PlayBtn GameObject, a field separate from the _PlayBtn texture used above.
	/// </summary>
	public void DisablePlay()
	{
		PlayBtn.SetActive(false);
	}

	/// <summary>
	/// FentaNor mode hides the sound controls and best score, shows _GameCenter and help, and sets
	/// FentanorSuperFlick to 1. Arcade only shows _GameCenter and help, and other modes change
	/// nothing.
	/// </summary>
	void FentanorCheckCondition()
	{
	if(GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.FentaNor)
		{
			SoundBtn.SetActive(false);
			SoundImage.SetActive(false);
			_GameCenter.gameObject.SetActive(true);
			_HelpImage.gameObject.SetActive(true);
			HelpBtn.SetActive(true);
			BestScore.SetActive(false);
			BestScoreText.SetActive(false);

			PlayerPrefs.SetInt("FentanorSuperFlick",1);
		}
		else if(GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.Arcade)
		{
			_GameCenter.gameObject.SetActive(true);
			_HelpImage.gameObject.SetActive(true);
			HelpBtn.SetActive(true);
		}
	}

	// Use this for initialization
	void Start ()
	{
		Init ();
		gamemusic =GameObject.Find("/SoundManager/BackGroungSound2").GetComponent<AudioSource>();

	}
	
	public override void OnBackButton()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit,string.Empty,null);		
						
	}

	public override void OnExitAnimationComplete()
	{
		
		// Marks help as seen after the first exit animation; later exits leave the value at 1.
		if (PlayerPrefs.GetInt ("Help") == 0) {
						PlayerPrefs.SetInt ("Help", 1);
				}
				
		Debug.Log("On Exit finished");
	}

	public override void OnEntryAnimationComplete()
	{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
	}

	/// <summary>
	/// Presses are ignored until the manager is Settled, and every accepted press plays
	/// buttonPressClip first.
	/// </summary>
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
			Debug.Log ("----- In Derived class event handle : " + item.name);
			
			if(item.name == "PlayButton")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent,"GamePlay_Play_Start",null);
				if(GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.FentaNor)
				{
					// Tutorials 1 starts play directly and 0 sends the player to TutorialMain
					// first; any other value does nothing.
					switch(PlayerPrefs.GetInt("Tutorials"))
					{
						case 1:
							StatusOfGame.instance.InitializeGame();
							_screenManager.LoadScreen("PauseButton");
							gamemusic.clip = onGameStartClip;
					        gamemusic.Play();
						break;
						case 0:
							AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
							_screenManager.LoadScreen("TutorialMain");
						break;
					}
				}
				else if(GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.Arcade)
				{
						StatusOfGame.instance.InitializeGame();
						_screenManager.LoadScreen("PauseButton");
						gamemusic.clip = onGameStartClip;
					    gamemusic.Play();
				}
			}
			else if(item.name == "StatsButton")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score,string.Empty,null);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen,"GameCenter",null);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent,"Social_Leaderboard",null);

			}
			else if(item.name == "HelpButton")
			{
				_screenManager.LoadScreen("TutorialPage1");
			}
			else if(item.name == "SoundButton")
			{
				// Toggles between 0 (sound on, volume 1) and 1 (muted, volume 0), storing the new
				// value so Awake restores it next time.
				if (PlayerPrefs.GetInt("StdBirdsSounds") == 0) 
				{
					_SoundImage.texture = _SoundImageArr[1];
					AudioListener.volume = 0;
					PlayerPrefs.SetInt("StdBirdsSounds", 1);
				}
            	else if (PlayerPrefs.GetInt("StdBirdsSounds") == 1) 
				{
               		_SoundImage.texture = _SoundImageArr[0];
					AudioListener.volume = 1;
					PlayerPrefs.SetInt("StdBirdsSounds", 0);
            	}
			
			}
			else if(item.name == "Back")
			{
				// FentaNor asks for confirmation and stores ScreenHome as 0; Arcade reloads
				// MainScene directly.
				if(GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.FentaNor)
				{
					_screenManager.LoadScreen("AreYouSure");
					PlayerPrefs.SetInt("ScreenHome",0);
				}
				else if(GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.Arcade)
				{
					Application.LoadLevel("MainScene");
				}
			}

			// These checks sit outside the else-if chain above, so they run for every settled
			// press whatever its name.
			if(item.name == "TutorialsOn")
			{
				AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
				TutorialStates (eTutorialsStates.TutorialsOn);
			}
			if(item.name == "TutorialsOff")
			{
				AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
				TutorialStates (eTutorialsStates.TutorialsOff);
			}
		}
	}
	
	 void TutorialsPageEnable()
	{
		TutorialStates (eTutorialsStates.None);
	}
	
	/// <summary>
	/// Stores the requested state (None stores nothing), then shows the button for the opposite
	/// choice. For example, after TutorialsOn stores 1, TutorialsOn is hidden and TutorialsOff is
	/// shown. An unset key reads as 0.
	/// </summary>
	void TutorialStates(eTutorialsStates pValue)
	{
		switch(pValue)
		{
			case eTutorialsStates.TutorialsOn:
				PlayerPrefs.SetInt("Tutorials",1);
			break;
			
			case eTutorialsStates.TutorialsOff:
				PlayerPrefs.SetInt("Tutorials",0);
			break;
		}
		
		switch(PlayerPrefs.GetInt("Tutorials"))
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

	
		void OnReceiver(eEXTERNAL_REQ_TYPE eReq, string strData, string strResult)
	{
		switch(eReq)
		{
		case 		eEXTERNAL_REQ_TYPE.InAppNonConsumable:
			// Only a successful non-consumable purchase, reported as the string "true", removes
			// ads and logs the event.
			if(strResult == "true"){
				
				RemoveAds();

				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "IAP_RemoveAdsFullVersion_Home_0.99", null);
				
			}
			break;
		case		eEXTERNAL_REQ_TYPE.InAppConsumable:
			break;
		default:
			break;
		}
	}
	
	void RemoveAds()
	{
		// The flag persists in PlayerPrefs; the RemoveAdds object is hidden only if
		// GameObject.Find locates it active in the scene.
		PlayerPrefs.SetInt("IsAdsRemoved", 1);
		if(GameObject.Find("RemoveAdds") != null)
		{
			GameObject.Find("RemoveAdds").SetActive(false);
		}
}
}
