/*
 * Hides the banner ad at startup, then branches on the stored GameAdsStatusUpdate flag: 0 starts
 * ad setup with the game link and remove-ads key, and 1 requests initialization and loads scene 1.
 */
using UnityEngine;

public class LoadingSceneTest : MonoBehaviour {
    public string _GameLink;
    public string _PlayerPrefRemoveAds = string.Empty;
    void Start()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
        LoadGamePlayIos();
    }

    void LoadGamePlayIos()
    {
        // An unset key reads as 0, so a first run takes the AdsInit path; any other value does
        // nothing.
        switch (PlayerPrefs.GetInt("GameAdsStatusUpdate"))
        {
            case 0:
                GameAdsHandler.Instance.AdsInit(_GameLink, _PlayerPrefRemoveAds);
                break;
            case 1:
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize, string.Empty, null);
                Application.LoadLevel(1);
                break;
        }
    }
}
