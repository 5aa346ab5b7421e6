/*
 * The game's door to the phone's native side (store, ads, analytics, sign-in, leaderboard,
 * microphone). SendRequest hands each request to the device and passes its answer to the callback.
 * BuildType belongs to the build, so it outlives the scenes. When the app comes back from the
 * background while ExternalBackGroundAds is Activate, a full-screen ad is requested.
 */
using UnityEngine;

public enum eEXTERNAL_REQ_TYPE
{
	Initialize,
	SignIn,
	DInitExternalAdsSDK,
	GoogleAnalyticsScreen,
	GoogleAnalyticsEvent,
	Show_Banner_Top_Ads,
	Show_Banner_Bottom_Ads,
	Hide_Banner_Ads,
	Show_FullScreen_Ads,
	Show_Score,
	Send_Score,
	RateApplication,
	InAppNonConsumable,
	InAppConsumable,
	MicStatus,
	ApplicationQuit
}

public enum eEXTERNAL_BackGround_FullAds
{
	Activate,
	Deactivate
}

public enum eEXTERNAL_Build_Type
{
	Free,
	FreeWithAlphonso,
	Premium,
	Custom
}

public delegate void ExternalInterfaceCallBack(eEXTERNAL_REQ_TYPE pReqType, string pRequestedId, string pReceivedStatus);

public class ExternalInterfaceHandler : MonoBehaviour
{
	static eEXTERNAL_Build_Type meBuildType = eEXTERNAL_Build_Type.Free;
	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;

	#region SINGLETON PATTERN
	private static ExternalInterfaceHandler mInstance = null;

	public static ExternalInterfaceHandler Instance
	{
		get
		{
			if(mInstance == null)
			{
				GameObject go = new GameObject();
				go.name = "ExternalInterfaceHandler";
				go.AddComponent<ExternalInterfaceHandler>();
				mInstance = go.GetComponent<ExternalInterfaceHandler>();
			}
			return mInstance;
		}
	}
	#endregion

	public eEXTERNAL_Build_Type BuildType
	{
		get { return meBuildType; }
		set { meBuildType = value; }
	}

	public bool IsMicOn
	{
		get { return NativeDevice.IsMicOn; }
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE pReqType, string pData, ExternalInterfaceCallBack pCallBack = null)
	{
		string result = NativeDevice.Request(pReqType.ToString(), pData);
		if (pReqType == eEXTERNAL_REQ_TYPE.ApplicationQuit)
		{
			Application.Quit();
		}
		if (pCallBack != null)
		{
			pCallBack(pReqType, pData, result);
		}
	}

	void OnApplicationPause(bool pPaused)
	{
		if (!pPaused && ExternalBackGroundAds == eEXTERNAL_BackGround_FullAds.Activate)
		{
			SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty);
		}
	}
}
