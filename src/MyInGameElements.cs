/*
 * Runs the in-game overlay. Awake publishes a static instance, turns off background ads, finds the
 * super-flick manager and progress bar, and grants starting super flicks once. Start initializes
 * the base manager, shows the top banner and may shift the score display. The pause button, the
 * Escape key and OnBackButton all load the mode's pause screen and call StatusOfGame.OnGamePause.
 */
using UnityEngine;

public class MyInGameElements : GUIItemsManager
{
	public AudioClip buttonPressClip;
	/// <summary>
	/// Assigned in Awake, so it refers to the most recently awakened instance.
	/// </summary>
	public static MyInGameElements instance;
	// Use this for initialization
	public GUIText _ScoreText;
	public GUITexture _ScoreImage;
	public SuperFlickManager _superFlickManager;
	public Transform _progressBar;
	void Awake ()
	{

		instance=this;

		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
		
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen,"Gameplay",null);
			_superFlickManager=GameObject.Find("PowerUpsManager/SuperFlick").GetComponent<SuperFlickManager>();
			_progressBar=GameObject.Find("IronBoard").GetComponent<Transform>();
		
					// A FirstTime value of 0, including an unset key, grants 5 super flicks and
					// sets FirstTime to 1, so later loads keep the stored count.
					if(PlayerPrefs.GetInt("FirstTime") == 0)
					{
						PlayerPrefs.SetInt("SuperFlick",5);
						PlayerPrefs.SetInt("FirstTime",1);
					}
			
			_superFlickManager.EnableIcons();
			
		if(GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
		{
			FentaNorHandler.Instance.fentaNorGameStarted();
		} 
		
	}
	void Start ()
	{
			Init ();
			
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads,string.Empty,null);
			
			ChkBtnPosition ();
	}

	/// <summary>
	/// Only Free or FreeWithAlphonso builds with ads not removed move the end positions of the
	/// score text and image in both the entry and exit animations; otherwise the existing values
	/// stay.
	/// </summary>
	public void ChkBtnPosition()
	{
		if( (ExternalInterfaceHandler.Instance.BuildType ==  eEXTERNAL_Build_Type.Free) || 
			(ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithAlphonso))
		{
			if(ScoreManager.instance.IsAdsRemoved() == false)
			{

				_ScoreText.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.875f,0.743f,2);
				_ScoreImage.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.9f,0.823f,2);
				
					_ScoreText.GetComponent<MenuItemExitAnim>()._EndPos = new Vector3(0.875f,0.743f,2);
				_ScoreImage.GetComponent<MenuItemExitAnim>()._EndPos = new Vector3(0.9f,0.823f,2);
				
			}
		}
	}
	
	void Update ()
	{
			// Escape pauses only while the game state is RUNNING.
			if(Input.GetKeyDown(KeyCode.Escape) && StatusOfGame.instance._currentState == StatusOfGame._gameStates.RUNNING) 	    //if back button is pressed
    		{
				if(GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.FentaNor)
				{
					Debug.Log("Fentanor Pause");
					_screenManager.LoadScreen("FentanorPauseScreen");
				}
				else
				{
					_screenManager.LoadScreen("PauseScreen");
				}
				StatusOfGame.instance.OnGamePause();
				AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
    		}
	}

	public override void OnBackButton()
	{
		// Unlike the Escape path in Update, this does not check that the game is RUNNING.
		_screenManager.LoadScreen(GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.FentaNor ? "FentanorPauseScreen" : "PauseScreen");

		StatusOfGame.instance.OnGamePause();
		AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "PauseButton")
			{
				
				if(GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.FentaNor)
				{
					Debug.Log("Fentanor Pause");
					_screenManager.LoadScreen("FentanorPauseScreen");
				}
				else
				{
					_screenManager.LoadScreen("PauseScreen");
				}
				StatusOfGame.instance.OnGamePause();
				AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
			}
		}
	}
	
	public void LoadRevive(){
		StatusOfGame.instance._currentState = StatusOfGame._gameStates.REVIVE;
		_screenManager.LoadScreen("Revive");
	}

	public void UpdateText(int _score){

		// Called with the score to display, which is shown as plain digits.
		_ScoreText.text = _score.ToString();
	}
}
