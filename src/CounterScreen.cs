/*
 * Runs a timed countdown of screens. Once _displayTime seconds have passed since Start, a clone
 * named CounterScreen3, 2, 1 or Go loads the next screen in that order. The Go screen loads
 * PauseButton and sets the game running again.
 */
using UnityEngine;

public class CounterScreen : GUIItemsManager
{

	public float _displayTime;
	/// <summary>
	/// Set on the first load, so the timer, which stays elapsed, cannot load the next screen again
	/// on later frames.
	/// </summary>
	bool _mDisable = false;
		float _mStartTime=0.0f;
	// Use this for initialization
	void Start ()
	{
		Init ();
		_mStartTime = Time.time;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if ((Time.time - _mStartTime) >= _displayTime) {
			if (gameObject.name == "CounterScreen3(Clone)" && !_mDisable) {
				_mDisable = true;
				_screenManager.LoadScreen("CounterScreen2");
				Debug.Log("Load");
			}
			else if (gameObject.name == "CounterScreen2(Clone)" && !_mDisable) {
				_mDisable = true;
				_screenManager.LoadScreen("CounterScreen1");
			}
			else if (gameObject.name == "CounterScreen1(Clone)" && !_mDisable) {
				_mDisable = true;
				_screenManager.LoadScreen("CounterScreenGo");
			}
			else if (gameObject.name == "CounterScreenGo(Clone)" && !_mDisable) {
				_mDisable = true;
				_screenManager.LoadScreen("PauseButton");
				Debug.Log("Resume Game");
				StatusOfGame.instance._currentState = StatusOfGame._gameStates.RUNNING;
                StatusOfGame.instance.OnGameResume();
			}
		}
	}
}
