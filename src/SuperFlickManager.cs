/*
 * Switches play between the normal and the super flick controllers. EnablePowerUp spends one use
 * from the mode's PlayerPrefs key, brings the progress bar into view, starts the circular bar,
 * swaps which flick component is enabled and sets the power-up trail. isActive keeps a second call
 * from spending again. DisablePowerUp reverses this, parks the bar at z -100 and, in Arcade, shows
 * the use icons again.
 */
using UnityEngine;

public class SuperFlickManager : MonoBehaviour 
{
	public ScoreManager _scoreManager;
	public FlickOnPowerUp _powerUpFlick;
	public FlickController _normalFlick;
	public CircularProgressBar _circularBar;
	public bool isActive;
	public GameObject[] _attemptsIcons;
	public Transform _progressBar;
	public TrailTest _trailManager;

	
	
	// Use this for initialization
	void Start () 
	{
		// Every start resets the FentaNor use count to 1.
		PlayerPrefs.SetInt("FentanorSuperFlick", 1);
		// Element 1 of _attemptsIcons carries the count text, so its font is scaled to screen
		// width here.
		_attemptsIcons[1].GetComponent<GUIText>().fontSize =(int) (_attemptsIcons[1].GetComponent<GUIText>().fontSize*(Screen.width/480.0f));
	}

	public void EnablePowerUp()
	{
		if(GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.FentaNor)
		{
			if(!isActive)
			{
				isActive = true;
				PlayerPrefs.SetInt("FentanorSuperFlick", PlayerPrefs.GetInt("FentanorSuperFlick") - 1);

				_progressBar.position = new Vector3(-6.3f, 2.0f, 12.0f);
				_circularBar.Init();
				_powerUpFlick.enabled = true;
				_normalFlick.enabled = false;
				_trailManager.SetPowerUpTrail();
			}
		}
		else if(GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.Arcade)
		{
			if(!isActive)
			{
				isActive = true;
				PlayerPrefs.SetInt("SuperFlick", PlayerPrefs.GetInt("SuperFlick") - 1);
				
				_progressBar.position = new Vector3(-6.3f, 2.0f, 12.0f);
				_circularBar.Init();
				_powerUpFlick.enabled = true;
				_normalFlick.enabled = false;
				_trailManager.SetPowerUpTrail();
			}
		}
	}
	public void DisablePowerUp()
	{
		isActive = false;
		_powerUpFlick.enabled = false;
		_normalFlick.enabled = true;
		_progressBar.position = new Vector3(0.0f, 0.0f, -100.0f);
		_trailManager.SetDefaultTrail();
		if(GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.Arcade)
		{
			EnableIcons();
		}
	}
	public void CallBackAttemptsToUse()
	{
		// Adds 10 Arcade uses without refreshing the icons, unlike AddAttemptsToUse.
		PlayerPrefs.SetInt("SuperFlick", PlayerPrefs.GetInt("SuperFlick") + 10);
	}
	public void AddAttemptsToUse()
	{
		PlayerPrefs.SetInt("SuperFlick", PlayerPrefs.GetInt("SuperFlick") + 1);
		EnableIcons();
	}

	public void EnableIcons()
	{
		if(GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.FentaNor)
		{
			// FentaNor needs more than 0 uses, while Arcade below accepts 0, so its icons show
			// even with none left; both require the super flick to be off.
			if(PlayerPrefs.GetInt("FentanorSuperFlick") > 0 && !_powerUpFlick.enabled)
			{
				foreach(GameObject _obj in _attemptsIcons)
				{
					_obj.SetActive(true);
				}
				_attemptsIcons[1].GetComponent<GUIText>().text = (PlayerPrefs.GetInt("FentanorSuperFlick")).ToString();
			}
		}
		else if(GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.Arcade)
		{
			if(PlayerPrefs.GetInt("SuperFlick") >= 0 && !_powerUpFlick.enabled)
			{
				foreach(GameObject _obj in _attemptsIcons)
				{
					_obj.SetActive(true);
				}
				_attemptsIcons[1].GetComponent<GUIText>().text = (PlayerPrefs.GetInt("SuperFlick")).ToString();
			}
		}
	}
	/// <summary>
	/// Hides every icon, including the count text.
	/// </summary>
	public void DisableIcons()
	{
		foreach(GameObject _obj in _attemptsIcons)
		{
			_obj.SetActive(false);
		}
	}
}
