/*
 * Shows the remove-ads button while IsAdsRemoved is 0 or unset and hides it once it is 1; other
 * values leave it untouched.
 */
using UnityEngine;

public class TestRemoveAds : MonoBehaviour {
    public GameObject _RemoveAdsButton;
	// Use this for initialization
	void Start () {
        UpdateButton();
	}

    void UpdateButton()
    {
        switch (PlayerPrefs.GetInt("IsAdsRemoved"))
        {
            case 0:
                _RemoveAdsButton.SetActive(true);
                break;
            case 1:
                _RemoveAdsButton.SetActive(false);
                break;
        }
    }
}
