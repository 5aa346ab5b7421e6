using UnityEngine;

// Asks the device for a rewarded video; a video watched to its end gives the open revive screen
// its reward.
public class VideoAddsScript : MonoBehaviour
{
	public static VideoAddsScript instance;

	void Awake()
	{
		instance = this;
	}

	public void ShowVideoAds()
	{
		NativeDevice.ShowRewardedVideo(OnVideoFinished);
	}

	void OnVideoFinished(bool pWatched)
	{
		GameObject revive = GameObject.Find("Revive(Clone)");
		if (pWatched && revive != null)
		{
			revive.GetComponent<ReviveScript>().VideoAddsChips();
		}
	}
}
