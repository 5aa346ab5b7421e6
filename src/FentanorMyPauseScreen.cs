/*
 * Pause screen that reports analytics, arms background full-screen ads and syncs the sound icon
 * and volume from the saved StdBirdsSounds preference. Back and Resume return to the countdown
 * screen and show the top banner. Menu resets the game state and the tournament GUI flag, then
 * loads MainScene. The sound button flips the saved value between 0 (sound on) and 1 (muted) and
 * applies it to AudioListener.volume.
 */
using UnityEngine;

public class FentanorMyPauseScreen : GUIItemsManager
{
	public AudioClip buttonPressClip;

    public GUITexture _SoundImage;
    public Texture2D[] _SoundImageArr;
    string ButtonEvent = string.Empty;
	void Awake()
	{
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "Pause", null);
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "GamePlay_Pause_Pause", null);
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so sound starts on if the preference
            // was never saved. Any value other than 0 or 1 leaves both the icon and the volume
            // unchanged.
            if (PlayerPrefs.GetInt("StdBirdsSounds") == 0)
            {
                _SoundImage.texture = _SoundImageArr[0];
                AudioListener.volume = 1.0f;
            }
            else if (PlayerPrefs.GetInt("StdBirdsSounds") == 1)
            {
                _SoundImage.texture = _SoundImageArr[1];
                AudioListener.volume = 0.0f;
            }
        }
	}
	void Start () 
	{
		Init();
	}
	void LoadFullScreenAd()
	{
		
	}
	public override void OnBackButton()
	{
        // Resuming always goes through CounterScreen3 rather than straight back into play.
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, "2", null);
		_screenManager.LoadScreen("CounterScreen3");
		AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
	}
	
	public override void OnEntryAnimationComplete ()
	{
        // The bottom banner is requested only after the entry animation finishes.
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
	}

    public override void OnExitAnimationComplete()
    {
        if (ButtonEvent == "RestartButton")
        {
        }
    }

    public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
			ButtonEvent = item.name;
			Debug.Log ("----- In Derived class event handle : " + item.name);
			if(item.name == "MenuButton")
            {
                StatusOfGame.instance._currentState = StatusOfGame._gameStates.NOT_STARTED;
                // Clearing _GUILoad makes FentaNorHandler.Start show the tournament GUI again the
                // next time the mode is entered.
                FentaNorConstants._GUILoad = false;
                FentaNorHandler.Instance.DeInit();
                Application.LoadLevel("MainScene");
			}
            else if (item.name == "ResumeButton")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
                _screenManager.LoadScreen("CounterScreen3");
            }
            else if (item.name == "SoundButton")
            {
                // The saved preference is read rather than the icon, which keeps the toggle in
                // step with OptOutManager, since it writes the same key.
                if (PlayerPrefs.GetInt("StdBirdsSounds") == 0)
                {
                    _SoundImage.texture = _SoundImageArr[1];
                    AudioListener.volume = 0.0f;
					PlayerPrefs.SetInt("StdBirdsSounds", 1);
                }
                else if (PlayerPrefs.GetInt("StdBirdsSounds") == 1)
                {
                    _SoundImage.texture = _SoundImageArr[0];
                    AudioListener.volume = 1.0f;
					PlayerPrefs.SetInt("StdBirdsSounds", 0);
                }
            }
		}
	}
}
