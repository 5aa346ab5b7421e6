/*
 * Raises an enemy-spawn difficulty level as play time passes and copies that level's minimum and
 * maximum delay into the generation manager. While the game is running, Update checks whether the
 * current level's duration has passed since the last Init. If it has, Update moves to the next
 * level and calls Init, which copies the new delays and restarts the timer.
 */
using UnityEngine;

public class AIGenerationFrequency : MonoBehaviour 
{
	public AIGenerationManager _aiGenerationManager;	
	public AIGenerationTimeSets[] _aiGenerationLevels;
	public ScoreManager _scoreManager;
	public float	_mfLastUpdateTime;
	public int 	_currentDifficulty;
	void Start () 
	{
		//initilaliaze all free parameters
		Init();
	}
	void Update () 
	{
		if(StatusOfGame.instance._currentState == StatusOfGame._gameStates.RUNNING)
		{
			// Levels 0 to 4 advance on time alone, and later levels advance only while the score
			// is under 50000. For example, at level 2 with a duration of 20, the step happens once
			// running time is 20 past the last Init.
			if(_currentDifficulty < 5)
			{
				if(StatusOfGame.instance._runningTime - _mfLastUpdateTime >= _aiGenerationLevels[_currentDifficulty]._duration)
				{
					_currentDifficulty ++;  
					Init();
				}
			}
			else if(_currentDifficulty < _aiGenerationLevels.Length - 1)
			{
				if(_scoreManager._currentScore < 50000)
				{
					if(StatusOfGame.instance._runningTime - _mfLastUpdateTime >= _aiGenerationLevels[_currentDifficulty]._duration)
					{
						_currentDifficulty ++;  
						Init();
					}
				}
			}
		}
	}
	public void  Init()
	{
		// If the index is past the array end, the delays stay as they were, but the timestamp
		// below is still reset.
		if(_currentDifficulty <= _aiGenerationLevels.Length - 1)
		{
			_aiGenerationManager._minimumDelay = _aiGenerationLevels[_currentDifficulty]._minimumDelay;  
			_aiGenerationManager._maximumDelay = _aiGenerationLevels[_currentDifficulty]._maximumDelay;
		}
		_mfLastUpdateTime = StatusOfGame.instance._runningTime;
	}
}
[System.Serializable]
public class AIGenerationTimeSets
{
	public string 	_name;
	public float 	_minimumDelay;
	public float 	_maximumDelay;
	public float 	_duration;
	public bool  	_createPoweruP;
	public float	_probability;
}
