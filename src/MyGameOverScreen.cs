/*
 * Runs the game-over screen. Awake hides buttons by build type and ad status and sets the help and
 * sound icons from saved preferences. Start shows the score and the saved SuperFlick count, then
 * sends rating, full-screen ad and bottom banner requests. Button presses reach OnSelectedEvent,
 * and purchase results come back later through OnReceiver. The "Help" and "StdBirdsSounds"
 * preference keys are read and flipped between 0 and 1 by Awake, the button handlers and
 * OnExitAnimationComplete, and each value picks a matching icon index.
 */
using UnityEngine;

public class MyGameOverScreen : GUIItemsManager
{
	

	string ButtonEvent = string.Empty;
	
	public GUIItemButton 				_RemoveAdsButton;
	public GUIItemButton        _Leaderboard;
	public AudioClip buttonPressClip;
	public AudioSource gamemusic;
	public AudioClip onGameOverSound;
	public GUIItemButton _PowerUpPurchase;

	public GUITexture _HelpImage;
	/// <summary>
	/// Index 0 is shown when Help is not 1 and index 1 when it is 1, so the array needs at least
	/// two textures.
	/// </summary>
	public Texture2D[] _ImageArr;
	
	public GUITexture _SoundImage;
	/// <summary>
	/// Index 0 goes with sound on (volume 1, key 0) and index 1 with muted (volume 0, key 1).
	/// </summary>
	public Texture2D[] _SoundImageArr;

	public AudioClip onGameStartClip;


	float loadTime;
	public float delay;

		bool changed = false;

		bool _gameOverPlayed = false;

	//	Custom Settings
	public GUIText _CurrentScore;
	public GUITexture _GameCenter;
	public GameObject[] TeleKins;
	// Use this for initialization
		
		void Awake ()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen,"GameOver",null);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent,"GamePlay_GameOver_GameOver",null);
		
		PowerUpsHandler.instance.CountPowerUp = 1;
		
		_RemoveAdsButton.gameObject.SetActive(false);
		
		// Custom builds hide these objects here, and CustomConditions hides them again 0.2 seconds
		// later, along with the power-up purchase button.
		if(ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Custom)
		{
			for(int i=0;i<TeleKins.Length;i++)
			{
				TeleKins[i].SetActive(false);
			}
			_Leaderboard.gameObject.SetActive(false);
		}

		if(ScoreManager.instance.IsAdsRemoved() == true)
		{
			_RemoveAdsButton.gameObject.SetActive(false);
		}

		// A missing key reads as 0, so a fresh install shows the first help image.
		if (PlayerPrefs.GetInt("Help") == 1) {
			_HelpImage.texture = _ImageArr[1];				
		}
		else{
			_HelpImage.texture = _ImageArr[0];
		}
		
		// A missing key reads as 0, so sound is on by default. Any value other than 0 or 1 matches
		// neither branch, which leaves the icon and volume untouched.
		if (PlayerPrefs.GetInt("StdBirdsSounds") == 0) {
			_SoundImage.texture = _SoundImageArr[0];
			AudioListener.volume = 1;
			}
		else if (PlayerPrefs.GetInt("StdBirdsSounds") == 1) {
            _SoundImage.texture = _SoundImageArr[1];
			AudioListener.volume = 0;
        }
		
		// Invoke finds CustomConditions by its name string, so renaming the method makes this call
		// fail at run time, not at compile time.
		Invoke("CustomConditions",0.2f);
}




	/// <summary>
	/// Only the Custom case changes anything; the other build types fall through with no effect.
	/// </summary>
	void CustomConditions()
	{
	
		switch(ExternalInterfaceHandler.Instance.BuildType)
		{
			case eEXTERNAL_Build_Type.Free 			:	
			break;

			case eEXTERNAL_Build_Type.FreeWithAlphonso:
			break;

			case eEXTERNAL_Build_Type.Premium 	:	
			break;

			case eEXTERNAL_Build_Type.Custom:	

				for(int i=0;i<TeleKins.Length;i++)
				{
					TeleKins[i].SetActive(false);
				}	
				_PowerUpPurchase.gameObject.SetActive(false);
				
				_Leaderboard.gameObject.SetActive(false);

				break;
	}
	}
	void Start() 
	{
		Init ();
		_CurrentScore.text=ScoreManager.instance.GetScore().ToString();
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication,string.Empty,null);

		// The leading "/" makes Find search from the hierarchy root, so this path resolves only
		// while this object is a root object. When nothing is found, the count label is skipped.
		GameObject go = GameObject.Find("/" + this.gameObject.name + "/TextTelknsLeft");
			
		if(go != null)
		{
			go.GetComponent<GUIText>().text = PlayerPrefs.GetInt("SuperFlick").ToString();
		}
		
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3",null);

		loadTime = Time.time;

		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty,null);

		// By this point the banner and full-screen requests have already been sent; RemoveAds only
		// hides the button and re-saves the flag.
		if( PlayerPrefs.GetInt("IsAdsRemoved") == 1)
		{
			RemoveAds();
		}
        

	}
	
	public override void OnBackButton()
	{
		AudioSource.PlayClipAtPoint(GameManager.instance._ButtonClick, Vector3.zero);

		StatusOfGame.instance._currentState = StatusOfGame._gameStates.NOT_STARTED;
		Application.LoadLevel("StupidBird");

	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		// Selections are ignored while the manager is in any state other than Settled.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
				AudioSource.PlayClipAtPoint(GameManager.instance._ButtonClick, Vector3.zero);

				ButtonEvent = item.name;

			if(item.name == "PlayAgain")
			{
				// Help 1 skips the tutorial, restarts the game and shows top banners. Otherwise
				// the tutorial page loads and banners are hidden.
				if(PlayerPrefs.GetInt("Help") == 1)
				{
				_screenManager.LoadScreen("PauseButton");
					StatusOfGame.instance._currentState = StatusOfGame._gameStates.RUNNING;
            		StatusOfGame.instance.OnGameRestart();

					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);

				}
				else
				{
					_screenManager.LoadScreen("TutorialPage1");
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
				}
				AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen,"Restart",null);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent,"GamePlay_Play_RestartOnGameOver",null);

			}
			else if(item.name == "StatsButton")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score,string.Empty,null);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen,"GameCenter",null);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent,"Social_Leaderboard",null);
			}
			else if(item.name == "RemoveAdds")
			{
				// The purchase result arrives later in OnReceiver, tagged with this request type.
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable,"1",OnReceiver);
			}
			else if(item.name == "PowerUpPurchase")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"1",OnReceiver);
			}
			else if(item.name == "MenuButton")
			{

				StatusOfGame.instance._currentState = StatusOfGame._gameStates.NOT_STARTED;
				Application.LoadLevel("StupidBird");
			}
			else if(item.name == "HelpButton")
			{
					Debug.Log("Help Button");
				// This flips Help between 0 and 1 and keeps the icon in step, using the same index
				// mapping as Awake.
				if(PlayerPrefs.GetInt("Help") == 1)
				{
					
					
					PlayerPrefs.SetInt("Help", 0);
					_HelpImage.texture = _ImageArr[0];
				}
				else
				{
					PlayerPrefs.SetInt("Help", 1);
					_HelpImage.texture = _ImageArr[1];
				}
			}
			else if(item.name == "SoundButton")
			{
				// This flips the sound key and the volume together. A stored value other than 0 or
				// 1 makes the button do nothing.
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
		}
	}

		Texture2D _receiptTexture = null;
		
		
		GUIStyle _guiStyle;

		void OnReceiver(eEXTERNAL_REQ_TYPE eReq, string strData, string strResult)
	{
		switch(eReq)
		{
		case		eEXTERNAL_REQ_TYPE.InAppNonConsumable:
			// Only the exact string "true" counts as success; any other result leaves the saved
			// state unchanged.
			if(strResult == "true")
			{
				
				RemoveAds();

				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "IAP_RemoveAdsFullVersion_GameOver_0.99", null);
				
			}
			break;
		case		eEXTERNAL_REQ_TYPE.InAppConsumable:
			if(strResult == "true")
			{		
				// This adds 50 to the stored count, so 12 becomes 62, and then refreshes the label
				// through the same path lookup that Start uses.
				int count = PlayerPrefs.GetInt("SuperFlick")+50;
				PlayerPrefs.SetInt("SuperFlick",count);
				GameObject go = GameObject.Find("/" + this.gameObject.name + "/TextTelknsLeft");
				go.GetComponent<GUIText>().text = PlayerPrefs.GetInt("SuperFlick").ToString();
				
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Offers_10MultiShots_GameOver_0.99", null);

				}
			break;
		default:
			break;
		}
	}


	/// <summary>
	/// The saved flag makes Start call this again on later visits. GameObject.Find returns only
	/// active objects, so a button that is already hidden is skipped by the null check.
	/// </summary>
	void RemoveAds()
	{
		PlayerPrefs.SetInt("IsAdsRemoved", 1);
		if(GameObject.Find("RemoveAdds") != null)
		{
			GameObject.Find("RemoveAdds").SetActive(false);
		}
}


	public override void OnExitAnimationComplete ()
		{
				// The first exit sets Help to 1, so the next Play Again skips the tutorial. Values
				// other than 0 are left as they are.
				if (PlayerPrefs.GetInt ("Help") == 0) {
						PlayerPrefs.SetInt ("Help", 1);
				}
		}

  
  
  
}
