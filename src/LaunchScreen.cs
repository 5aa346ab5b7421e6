/*
 * Hides banner ads on wake and shows the loading texture. After one second it asks the external
 * handler to initialize and sign in, and the sign-in callback then loads the game scene.
 */
using UnityEngine;

public class LaunchScreen : MonoBehaviour
{
	public Texture _LoadingIOS;
	public Texture _LoadingAndroid;
	
	public GUITexture LoadingPage;
	
	// Use this for initialization
	void Awake()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
	}
	
	void Start () 
	{
		LoadingPage.texture = _LoadingAndroid;
		
		// Waits one second so the loading image shows before the service requests start.
		Invoke("LoadGameScene", 1f);
	}

	void LoadGameScene()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize, string.Empty, null);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.SignIn, string.Empty, SignInCallBack);
	}
	
	
	void SignInCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		Application.LoadLevel("StupidBird");
	}
	
	void LoadIOS()
	{
		Application.LoadLevel("StupidBird");
	}
}
