/*
 * Drives a GUITexture power-up button that is tinted darker while the pointer is over it. A
 * release over the button while CountPowerUp is at most 5 starts the super flick if the mode's
 * stored count in PlayerPrefs is at least 1. Only Arcade mode raises CountPowerUp or falls back to
 * the revive popup when no uses remain.
 */
using UnityEngine;

public class PowerUpIconImanager : GUIItemsManager 
{
	
	public SuperFlickManager _superFlickManager;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(StatusOfGame.instance._currentState == StatusOfGame._gameStates.RUNNING)
		{
			if(GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
				GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0.7f);
			}
			else
			{
				GetComponent<GUITexture>().color = new Color(0.8f, 0.8f, 0.8f, 0.7f);
			}

			// GetMouseButtonUp acts on release; PowerUpsHandler hides the icons once CountPowerUp
			// goes above 5.
			if(Input.GetMouseButtonUp(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition) && PowerUpsHandler.instance.CountPowerUp <= 5)
			{
				if(GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.Arcade)
				{
					if(PlayerPrefs.GetInt("SuperFlick") >= 1)
					{
						PowerUpsHandler.instance.CountPowerUp += 1;
									
						_superFlickManager.EnablePowerUp();
						_superFlickManager.DisableIcons();
					}
					else
					{
						if(GameObject.Find("PauseButton(Clone)") != null)
						{
							GameObject.Find("PauseButton(Clone)").GetComponent<MyInGameElements>().LoadRevive();
						}
						StatusOfGame.instance.RevivePopUp();
					}
				}
				else if(GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.FentaNor)
				{
					if(PlayerPrefs.GetInt("FentanorSuperFlick") >= 1)
					{
						_superFlickManager.EnablePowerUp();
						_superFlickManager.DisableIcons();
					}
				}
				
			}
		}
	}
}
