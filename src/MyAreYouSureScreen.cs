using UnityEngine;

public class MyAreYouSureScreen : GUIItemsManager
{

	// Use this for initialization
	void Start ()
	{
		Init ();
	}
	
	public override void OnBackButton()
	{
		_screenManager.LoadScreen("MyMainPage");
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "Yes")
			{
				Application.LoadLevel("MainScene");
			}
			else if(item.name == "No")
			{
				_screenManager.LoadScreen("MyMainPage");
			}
		}
	}
}
