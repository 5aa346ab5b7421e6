/*
 * Settings screen for the microphone opt-out, the sound toggle and a privacy-policy link. The
 * microphone buttons send a MicStatus request to the external interface. The visible button pair
 * is refreshed both from that request's callback and by polling IsMicOn every half second. Sound
 * uses the same StdBirdsSounds key and 0/1 convention as the pause screen. Escape and the menu
 * button both return to the home screen.
 */
using UnityEngine;

public class OptOutManager : GUIItemsManager 
{
	public AudioClip buttonPressClip;
	private bool mbispopupset;
    public GameObject _OptOutOn, _OptOutoff;
    public static bool OptEscapeBool;
    public GUITexture _SoundImage;
    public Texture2D[] _SoundImageArr;
    void Start()
    {
        Init();
        Invoke("OnPopUpSettled", 0.3f);
        // Polls from time zero every 0.5 s, so the buttons also follow microphone changes made
        // outside this screen. Polling stops when this object is destroyed.
        InvokeRepeating("SetMicButtonStatus", 0f, 0.5f);
        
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
    void Update()
    {
        // Escape is checked every frame and does not wait for the manager to settle.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            _screenManager.LoadScreen("MyMainPage");
            AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
        }
    }
	void OnPopUpSettled()
	{
		mbispopupset = true;
	}

    public override void OnSelectedEvent(GUIItem item)
    {
        if (item.name == "OptOutOn")
        {
            // Sends the string "1" here and "0" for OptOutOff. MicCallback ignores its arguments
            // and simply re-reads IsMicOn.
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus, "1", MicCallback);
            AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
        }
        else if (item.name == "OptOutOff")
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus, "0", MicCallback);
            AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
        }
        else if (item.name == "MenuButton")
        {
            _screenManager.LoadScreen("MyMainPage");
            AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
        }
        // This is a separate if chain, but the item names all differ, so at most one branch acts
        // per click.
        if (item.name == "PrivacyPolicy")
        {
            AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
            // Deferring the URL by 0.1 s lets the click sound start before the browser opens.
            Invoke("LoadPrivacyPolicy", 0.1f);
        }
        else if (item.name == "SoundButton")
        {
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
    void LoadPrivacyPolicy()
    {
        Application.OpenURL("http://studio.example/privacy-policy/");
    }
    void MicCallback(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
    {
        SetMicButtonStatus();
    }
    void SetMicButtonStatus()
    {
        bool _isMic = ExternalInterfaceHandler.Instance.IsMicOn;
        // When IsMicOn is true, _OptOutoff is shown and _OptOutOn hidden, and the reverse when it
        // is false. Exactly one of the two is ever active.
        if (_isMic)
        {
            _OptOutoff.gameObject.SetActive(true);
            _OptOutOn.gameObject.SetActive(false);
        }
        else
        {
            _OptOutoff.gameObject.SetActive(false);
            _OptOutOn.gameObject.SetActive(true);
        }
    }
}
