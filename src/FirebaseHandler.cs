/*
 * Sends one launch or main-menu analytics event each time Start runs, picked by the state set on
 * the component. For the chosen state, a PlayerPrefs flag that reads 0 (also the value when the
 * key is unset) marks the first occurrence. The flag is then set to 1 and an extra "First" event
 * goes out before the regular one, so the first-time event fires only once for the stored prefs.
 */
using UnityEngine;

public class FirebaseHandler : MonoBehaviour
{
    public enum eFireBaseStates
    {
        GameLaunch,
        MelvinorMainMenu,
        FentanorMainMenu
    }
    public eFireBaseStates _eFireBaseStates = eFireBaseStates.GameLaunch;
    public static FirebaseHandler Instance;
	void Start ()
    {
        // Instance points at whichever handler ran Start last, and it is set before the analytics
        // call that may read other singletons.
        Instance = this;
        FireBaseAnalytics();
	}
	
    private void FireBaseAnalytics()
    {
        // All three cases follow the same pattern, with their own PlayerPrefs key and event names.
        switch (_eFireBaseStates)
        {
            case eFireBaseStates.GameLaunch:
                if (PlayerPrefs.GetInt("FirstGameLaunch") == 0)
                {
                    PlayerPrefs.SetInt("FirstGameLaunch", 1);
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Session_FirstGameLaunch_Success");
                }
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Session_GameLaunch_Success");
                break;
            case eFireBaseStates.MelvinorMainMenu:
                if (PlayerPrefs.GetInt("FirstMelvinorMainMenu") == 0)
                {
                    PlayerPrefs.SetInt("FirstMelvinorMainMenu", 1);
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Session_FirstMelvinorMainMenu_Success");
                }

                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Session_MelvinorMainMenu_Success");
                break;
            case eFireBaseStates.FentanorMainMenu:
                if (PlayerPrefs.GetInt("FirstFentanorMainMenu") == 0)
                {
                    PlayerPrefs.SetInt("FirstFentanorMainMenu", 1);
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Session_FirstFentanorMainMenu_Success");
                }

                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Session_FentanorMainMenu_Success");
                break;

        }
    }
}
