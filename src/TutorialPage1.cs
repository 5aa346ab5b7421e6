/*
 * Shows the first tutorial page: on waking it asks the device side for an analytics screen entry
 * and to hide banner ads; once Settled, NextPage or the back button plays a click and has
 * _screenManager load another screen.
 */
using UnityEngine;

public class TutorialPage1 : GUIItemsManager
{
	public AudioClip buttonPressClip;
	void Awake()
	{
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "Instructions");
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty);
    }

	void Start()
	{
		Init();
	}
	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{

			if (item.name == "NextPage")
			{
				AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
				_screenManager.LoadScreen("TutorialPage2");
			}
		}
	}
	public override void OnBackButton()
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			AudioSource.PlayClipAtPoint(buttonPressClip, Vector3.zero);
			_screenManager.LoadScreen("MyMainPage");
		}
	}
}
