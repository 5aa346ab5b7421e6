/*
 * Runs a pop-up that shows the stored SuperFlick count and lets the player watch a video, buy
 * more, or decline and return to play. Declining or pressing back reloads the PauseButton screen
 * and resumes through StatusOfGame. A purchase completes later in OnReceiver, which credits
 * PlayerPrefs and refreshes the label.
 */
using UnityEngine;

public class ReviveScript : GUIItemsManager {
    public SuperFlickManager _superFlickManager;
	// Use this for initialization
	void Start () {
        Init();
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
        // The label is looked up as a direct child of this object by absolute path, so if either
        // name changes Find returns null and the label is not set.
        GameObject GO = GameObject.Find("/" + gameObject.name + "/TextTelknsLeft");
        if (GO != null)
        {
            GO.GetComponent<GUIText>().text = PlayerPrefs.GetInt("SuperFlick").ToString();
        }

        _superFlickManager = GameObject.Find("PowerUpsManager/SuperFlick").GetComponent<SuperFlickManager>();
	}

    void Update() { }

	public override void OnBackButton () {
        _screenManager.LoadScreen("PauseButton");
        StatusOfGame.instance.OnGameResume();
	}

    /// <summary>
    /// Input is ignored unless meState is Settled.
    /// </summary>
    public override void OnSelectedEvent (GUIItem item) {

        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (item.name == "FreeVideo")
            {
                // The video counts toward the CountPowerUp total, which TapForPowerUps requires to
                // be 5 or less.
                PowerUpsHandler.instance.CountPowerUp++;
                VideoAddsScript.instance.ShowVideoAds();
                Debug.Log("FREE VIDEO WATCHED");
            }
            else if (item.name == "NoThanks")
            {
                _screenManager.LoadScreen("PauseButton");
                StatusOfGame.instance.OnGameResume();
            }
            else if(item.name == "PowerUpPurchase")
            {
                // Asks the platform for one consumable purchase; the result arrives later in
                // OnReceiver.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"1",OnReceiver);
            }
        }
    }

    void OnReceiver(eEXTERNAL_REQ_TYPE eReq, string strData, string strResult)
    {
        // Only a result of exactly "true" counts; any other string leaves all state unchanged.
        if (strResult == "true")
        {
            switch (eReq)
            {
                case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
                {
                    RemoveAds();
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "IAP_RemoveAdsFullVersion_Pause_0.99", null);
                    break;
                }
                case eEXTERNAL_REQ_TYPE.InAppConsumable:
                {
                    // Each successful consumable purchase adds 50 super flicks, e.g. 3 stored
                    // becomes 53.
                    int val = PlayerPrefs.GetInt("SuperFlick") + 50;
                    PlayerPrefs.SetInt("SuperFlick", val);
                    GameObject GO = GameObject.Find("/" + gameObject.name + "/TextTelknsLeft");
                    GO.GetComponent<GUIText>().text = PlayerPrefs.GetInt("SuperFlick").ToString();
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Offers_10MultiShots_Pause_0.99", null);
                    break;
                }
            }
        }
    }

    void RemoveAds()
    {
        // Sets the flag read by ScoreManager.IsAdsRemoved and TestRemoveAds; GameObject.Find only
        // sees active objects, so the button is hidden only if it is currently shown.
        PlayerPrefs.SetInt("IsAdsRemoved", 1);
        if (GameObject.Find("RemoveAdds") != null)
        {
            GameObject.Find("RemoveAdds").SetActive(false);
        }
    }
    public void VideoAddsChips()
    {
        // Grants one super flick, activates the power-up straight away, hides the icons and
        // returns to play.
        PlayerPrefs.SetInt("SuperFlick", PlayerPrefs.GetInt("SuperFlick") + 1);
        _superFlickManager.EnablePowerUp();
        _superFlickManager.DisableIcons();
        _screenManager.LoadScreen("PauseButton");
        StatusOfGame.instance.OnGameResume();
    }
}
