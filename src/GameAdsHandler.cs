/*
 * Downloads a remote settings file, and when its "ads" field reads False it records in PlayerPrefs
 * that ads are removed and the game is paid. AdsInit stores the link and the PlayerPrefs key, then
 * starts the GameAdsStatus coroutine. That coroutine waits for the download and passes the text to
 * Processjson, which requests platform initialization and loads scene 1. On a download error the
 * coroutine loads scene 1 directly, skipping both the initialization request and the
 * GameAdsStatusUpdate flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson; // json
using System.Net.NetworkInformation;

// Classes
[Serializable]
public class ParseJSON
{    
    public string _GameAds;  
}

public class GameAdsHandler: MonoBehaviour
{
	public bool _DebugMode = false;
	public string _GameLink = "https://admanager.example/iOS/com,example,game.json";
	public string _PlayerPrefRemoveAds = string.Empty;

	#region SINGLETON PATTERN
	private static GameAdsHandler mInstance = null;
	
	/// <summary>
	/// Created lazily on first access as a new GameObject carrying this component; mInstance is
	/// only assigned here.
	/// </summary>
	public static GameAdsHandler Instance
	{
		get
		{
			if(mInstance == null)
			{
				GameObject go = new GameObject();
				go.name = "GameAdsHandler";	
				go.AddComponent<GameAdsHandler>();
				mInstance = go.GetComponent<GameAdsHandler>();
			}
			return mInstance;
		}
	}
	#endregion
	
	void Start () 
	{
	}
	
	public void Init()
	{
		
	}
	
	public void AdsInit(string pGameLink, string pPlayerPrefRemoveAds)
	{
		_GameLink = pGameLink;
		_PlayerPrefRemoveAds = pPlayerPrefRemoveAds;

		// The coroutine is started by its name, so renaming GameAdsStatus breaks this call without
		// a compile error.
		StartCoroutine("GameAdsStatus");
	}
		
	IEnumerator GameAdsStatus()
	{
		WWW www = new WWW(_GameLink);
		yield return www;

		if (www.error == null)
		{
			Processjson(www.text);
			if (_DebugMode) 
			{
				Debug.Log("LoadLevel");
			}

		}
		else
		{
			if (_DebugMode) 
			{
				Debug.Log("NULL");
			}
			Application.LoadLevel (1);
		}
	}	
	
	void Processjson(string jsonString) 
	{    
		if (_DebugMode) 
		{
			Debug.Log(jsonString.ToString());
		}

		// START  ------------------------------------------------------
		if (jsonString.ToString() == null) 
		{
			PlayerPrefs.SetInt(_PlayerPrefRemoveAds, 1);
			PlayerPrefs.SetInt("GameAdsStatusUpdate", 1);
		}
		else if (jsonString.ToString() != "null") 
		{
			ParseJSON parsed  = new ParseJSON();

			// GameAds, This is for Free and Paid game types. Text that is no JSON, or that lacks
			// the field, leaves it empty, so both keys below stay unset and scene 1 still loads.
			try
			{
				JsonData jsonValue = JsonMapper.ToObject(jsonString);
				parsed._GameAds = jsonValue["ads"].ToString();
			}
			catch (Exception)
			{
			}
			
			Debug.Log(parsed._GameAds);
			
			// The field is compared with the capitalized text of a .NET bool, so a JSON true or
			// false matches; any other value leaves both keys below unset.
			if(parsed._GameAds == "True")
			{
				if (_DebugMode) 
				{
					Debug.Log("Free Game");
				}
			}
			else if(parsed._GameAds == "False")
			{
				if (_DebugMode) 
				{
					Debug.Log("Paid Game");
				}

				PlayerPrefs.SetInt(_PlayerPrefRemoveAds, 1);
				PlayerPrefs.SetInt("PaidVersion", 1);
			}
		}

		// END --------------------------------------------------------

		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize, string.Empty, null);
		Application.LoadLevel (1);
		// Let the PlayerPrefs know that so we only have to load this once
		PlayerPrefs.SetInt("GameAdsStatusUpdate",1);
	}	
}
