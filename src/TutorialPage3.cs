/*
 * Controls a page that acts either as an info page or as the tutorial page shown before play,
 * chosen by _ePageType. On start it finds the background music source and sets the main button's
 * textures and the tutorial toggle to match the page type. From the info page, the main button
 * returns to MyMainPage. From the tutorial page, it starts the game in Arcade or FentaNor mode and
 * switches the music. The tutorial toggle stores its choice in the Tutorials PlayerPrefs key.
 */
using UnityEngine;

public class TutorialPage3 : GUIItemsManager
{
    public AudioClip buttonPressClip;
    private AudioSource gamemusic;
    public AudioClip _gamePlayMusic;
    public ePageType _ePageType = ePageType.OnInfoPage;
    public Texture2D _HomePage;
    public Texture2D _NextPage;
    public Texture2D _HomePagePress;
    public Texture2D _NextPagePress;
    public GameObject _Button;
    public AudioClip onGameStartClip;
    public GameObject _TutorialsOn;
    public GameObject _TutorialsOff;
    public eTutorialsStates _eTutorialsStates = eTutorialsStates.None;

    public enum ePageType
    {
        OnInfoPage,
        OnTutorialsPage
    }

    public enum eTutorialsStates
    {
        None,
        TutorialsOn,
        TutorialsOff
    }

    void Start()
    {
        Init();
        // The music source is found by absolute path; if it is not in the scene when this page
        // starts, Find returns null and the GetComponent call throws.
        gamemusic = GameObject.Find("/SoundManager/BackGroungSound2").GetComponent<AudioSource>();
        UpdateButton();
    }

    void UpdateButton()
    {
        switch (_ePageType)
        {
            case ePageType.OnInfoPage:
                // Both page types use the pressed texture for the selected, hover and disabled
                // states.
                _Button.GetComponent<GUITexture>().texture = _HomePage;
                _Button.GetComponent<GUIItemButton>()._texNormalState = _HomePage;
                _Button.GetComponent<GUIItemButton>()._texSelectedState = _HomePagePress;
                _Button.GetComponent<GUIItemButton>()._texHoverState = _HomePagePress;
                _Button.GetComponent<GUIItemButton>()._texDisabledState = _HomePagePress;
                break;
            case ePageType.OnTutorialsPage:
                _Button.GetComponent<GUITexture>().texture = _NextPage;
                _Button.GetComponent<GUIItemButton>()._texNormalState = _NextPage;
                _Button.GetComponent<GUIItemButton>()._texSelectedState = _NextPagePress;
                _Button.GetComponent<GUIItemButton>()._texHoverState = _NextPagePress;
                _Button.GetComponent<GUIItemButton>()._texDisabledState = _NextPagePress;
                break;
        }
        TutorialsPageEnable();
    }

    /// <summary>
    /// Decides what starting means from the game state. A first start initializes play and switches
    /// to the gameplay music. Game over and RESTART force RUNNING and then run OnGameRestart.
    /// PAUSED only loads CounterScreen3, without resuming. Every handled state shows the top banner
    /// and sets StdBirdsHelp to 1; RUNNING and REVIVE do nothing.
    /// </summary>
    void StartGame()
    {
        if (StatusOfGame.instance._currentState == StatusOfGame._gameStates.NOT_STARTED)
        {
            StatusOfGame.instance.InitializeGame();
            _screenManager.LoadScreen("PauseButton");
            PlayerPrefs.SetInt("StdBirdsHelp", 1);
            gamemusic.clip = _gamePlayMusic;
            gamemusic.Play();
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads,string.Empty,null);
        }
        else if (StatusOfGame.instance._currentState == StatusOfGame._gameStates.GAMEOVER)
        {
            _screenManager.LoadScreen("PauseButton");
            // OnGameRestart does not change the state, so this line is what marks the restarted
            // round as running.
            StatusOfGame.instance._currentState = StatusOfGame._gameStates.RUNNING;
            StatusOfGame.instance.OnGameRestart();
            PlayerPrefs.SetInt("StdBirdsHelp", 1);
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
        }
        else if (StatusOfGame.instance._currentState == StatusOfGame._gameStates.PAUSED)
        {
            _screenManager.LoadScreen("CounterScreen3");
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
            PlayerPrefs.SetInt("StdBirdsHelp", 1);
        }
        else if (StatusOfGame.instance._currentState == StatusOfGame._gameStates.RESTART)
        {
            _screenManager.LoadScreen("PauseButton");
            StatusOfGame.instance._currentState = StatusOfGame._gameStates.RUNNING;
            StatusOfGame.instance.OnGameRestart();
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
            PlayerPrefs.SetInt("StdBirdsHelp", 1);
        }
    }

    public override void OnSelectedEvent(GUIItem item)
    {
        // Selections are handled only while meState is Settled.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (item.name == "StartGame")
            {
                AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
                switch (_ePageType)
                {
                    case ePageType.OnInfoPage:
                        _screenManager.LoadScreen("MyMainPage");
                        break;
                    case ePageType.OnTutorialsPage:
                        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "GamePlay_Play_Start", null);
                        // Both modes take the same steps; any other mode only sends the analytics
                        // event.
                        if (GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.FentaNor)
                        {
                            StatusOfGame.instance.InitializeGame();
                            _screenManager.LoadScreen("PauseButton");
                            gamemusic.clip = onGameStartClip;
                            gamemusic.Play();
                        }
                        else if (GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.Arcade)
                        {
                            StatusOfGame.instance.InitializeGame();
                            _screenManager.LoadScreen("PauseButton");
                            gamemusic.clip = onGameStartClip;
                            gamemusic.Play();
                        }
                        break;
                }
            }
            // These are separate ifs rather than else-if, but the item names are distinct, so at
            // most one branch runs.
            if (item.name == "TutorialsOn")
            {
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

    public override void OnBackButton()
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
            _screenManager.LoadScreen("MainScene");
        }
    }

    void TutorialsPageEnable()
    {
        // The info page hides both toggles; the tutorial page passes None, so nothing is written
        // and the buttons just follow the stored value.
        switch (_ePageType)
        {
            case ePageType.OnInfoPage:
                _TutorialsOn.SetActive(false);
                _TutorialsOff.SetActive(false);
                break;
            case ePageType.OnTutorialsPage:
                TutorialStates(eTutorialsStates.None);
                break;
        }
    }

    void TutorialStates(eTutorialsStates pValue)
    {
        // None falls through without writing, which lets callers refresh visibility only.
        switch (pValue)
        {
            case eTutorialsStates.TutorialsOn:
                PlayerPrefs.SetInt("Tutorials", 1);
                break;
            case eTutorialsStates.TutorialsOff:
                PlayerPrefs.SetInt("Tutorials", 0);
                break;
        }
        // The visible button is the one that flips the setting: with tutorials on (1), only
        // TutorialsOff shows. An unset key reads as 0, so tutorials start off; any value other
        // than 0 or 1 leaves visibility as it was.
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
