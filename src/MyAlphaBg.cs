/*
 * Screen whose two menu items, once the manager has settled, open the pause screen (MenuItem2) or
 * the home screen (MenuItem1).
 */
using UnityEngine;

public class MyAlphaBg : GUIItemsManager
{

	// Use this for initialization
	void Start ()
	{
		Init ();
	}

	public override void OnSelectedEvent(GUIItem item)
    {
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "MenuItem2")
			{
				_screenManager.LoadScreen("GUI_PauseScreen");
			}
			else if(item.name == "MenuItem1")
			{
				_screenManager.LoadScreen("GUI_HomeScreen");
			}
		}
	}
}
