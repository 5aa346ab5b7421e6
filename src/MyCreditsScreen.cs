/*
 * Hooks into the GUI item manager at Start; its selection handler only checks for the Back item.
 */
using UnityEngine;

public class MyCreditsScreen : GUIItemsManager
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
			if(item.name == "Back")
			{
				
			}
		}
	}
}
