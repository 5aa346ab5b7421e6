/*
 * Pauses a running game and loads the pause screen when PuaseOnAds is called; in any other state
 * it does nothing.
 */
using UnityEngine;

public class PauseOnAdds : UnityEngine.MonoBehaviour 
{
	public ScreenManager	_screenManager;

	void Start () 
	{
	}


	void PuaseOnAds()
	{
		if (StatusOfGame.instance._currentState == StatusOfGame._gameStates.RUNNING)
		{
			StatusOfGame.instance.OnGamePause();
			_screenManager.LoadScreen("PauseScreen");
		}
	}
}
