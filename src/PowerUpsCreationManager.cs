/*
 * After 30 s of running play, each frame gives a 5 in 10 chance (Range(0, 10) returns 0 to 9, and
 * 5 to 9 pass) of calling CreatePowerUp. That method spawns the first icon prefab at the first
 * generation point only while no spawned icon is held.
 */
using UnityEngine;

public class PowerUpsCreationManager : MonoBehaviour 
{
	public AIGenerationFrequency _aiGenerationFrequency;
	public GameObject[] _powerUpIcons;
	private GameObject _mLoadedIcon;
	public Transform[] _generationPoints;
	// Use this for initialization
	void Start () 
	{	
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(StatusOfGame.instance._currentState == StatusOfGame._gameStates.RUNNING)
		{
			if(StatusOfGame.instance._runningTime > 30.0f)
			{
				int _mRandomNumber = UnityEngine.Random.Range(0, 10);
				if(_mRandomNumber > 4)
				{
					CreatePowerUp();
				}
			}
		}
	}

	public void CreatePowerUp()
	{
		// Unity's null check treats a destroyed object as null, so a new icon can appear only
		// after the held one is destroyed.
		if(_mLoadedIcon == null)
		{
			_mLoadedIcon = (GameObject) Instantiate(_powerUpIcons[0], _generationPoints[0].position,
			                                        _powerUpIcons[0].transform.rotation);
		    Debug.Log("<---PowerUpIcon--->"+_mLoadedIcon.name);
		}
	}
} 
