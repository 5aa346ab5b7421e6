/*
 * Opens screens by name from its prefabs, the first one at Start. The open screen exits and the
 * new one is instantiated (named NAME(Clone)) with _screenManager set on its GUIItemsManagers
 * before their Start. An unknown name is logged and the open screen stays.
 */
using UnityEngine;

public class ScreenManager : MonoBehaviour
{
	public GameObject[] _screens;
	public string _firstScreen;
	GameObject mCurrentScreen;

	void Start()
	{
		LoadScreen(_firstScreen);
	}

	public void LoadScreen(string pName)
	{
		GameObject prefab = null;
		foreach (GameObject screen in _screens)
		{
			if (screen.name == pName)
			{
				prefab = screen;
			}
		}
		if (prefab == null)
		{
			Debug.Log("ScreenManager: no screen named " + pName);
			return;
		}
		if (mCurrentScreen != null)
		{
			mCurrentScreen.GetComponent<GUIItemsManager>().Exit();
		}
		mCurrentScreen = Instantiate(prefab);
		foreach (GUIItemsManager screen in mCurrentScreen.GetComponentsInChildren<GUIItemsManager>())
		{
			screen._screenManager = this;
		}
	}
}
