/*
 * Holds the scene's game mode and exposes it through the static Instance, which other scripts
 * read. On Awake it hides banner ads in M_Sports_Mode. It also resets the shared menu load
 * counter, or in M_Sports_Mode increments it one second later. It then starts or shuts down the
 * external ads layer according to _AdsEnable. FentaNorConstants._AdsLoaded ensures each of these
 * requests is sent only once across scene loads.
 */
using UnityEngine;

public class GameSceneHandler : MonoBehaviour 
{
    public enum eGameStates
    {
        None = 0,
        NormalMode,
        M_Sports_Mode,
    }
    public eGameStates _eGameStates;
    public static GameSceneHandler Instance;
    public bool _AdsEnable = false;

    void Awake()
    {
        Instance = this;
        if (_eGameStates == eGameStates.M_Sports_Mode)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
        }
        // Outside the tournament mode the count returns to zero, which FentaNorHandler.LoadScene
        // treats as a first menu load.
        if (_eGameStates != eGameStates.M_Sports_Mode)
            FentaNorConstants._FentaNorMenuLoadCount = 0;
        else
            Invoke("UpdateValue", 1.0f);

        if (_AdsEnable)
        {
            // Initialisation is skipped in scene 0 and whenever the shared flag shows the ads
            // layer is already up.
            if (!FentaNorConstants._AdsLoaded && Application.loadedLevel != 0)
            {
                FentaNorConstants._AdsLoaded = true;                
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize, string.Empty, null);
                Debug.Log("Unity Initialize");
            }
        }
        else
        {
            if (FentaNorConstants._AdsLoaded)
            {
                FentaNorConstants._AdsLoaded = false;
                
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.DInitExternalAdsSDK, string.Empty, null);
                Debug.Log("Unity DiInitialize");
            }
        }
	}
    void UpdateValue()
    {
        FentaNorConstants._FentaNorMenuLoadCount++;
    }
    void Update()
    {
    }
}
