/*
 * Launches birds from random spawn points at random remaining targets while the game is running.
 * Init refills the pools of available birds and live targets, parks the birds as kinematic bodies,
 * and aims every spawn point at _aiTarget tilted upward by _angle. Update calls ReleaseAI once per
 * random delay while both pools are non-empty. Each release removes a bird from the pool and gives
 * it either a ballistic speed or a gravity-free straight-line speed toward its target.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AIGenerationManager : MonoBehaviour 
{
	public float _angle = 5f;
	public float _straightTime = 2f;
	public float _minimumDelay;
	public float _maximumDelay;
	/// <summary>
	/// _delay starts at 0, so the first release waits only for the running-time and pool
	/// conditions.
	/// </summary>
	private float _delay;
	public float _throwSpeed;
	private float _mLastThrowTime;
	public GameObject[] _ai;
	public List<GameObject> _aiList;
	private GameObject _mloadedAI;
	public Transform[] _generationPoints;
    public Transform _aiTarget;
	public GameObject[] _aiTargets;
	public ProjectileVelocity _projectileVelocity;
    public List<GameObject> _targetList;
	void Start () 
	{
	}
	void Update () 
	{
        // Requires more than one second of running time and non-empty pools, so ReleaseAI never
        // indexes an empty list.
        if (StatusOfGame.instance._currentState == StatusOfGame._gameStates.RUNNING && Time.time - _mLastThrowTime >= _delay && StatusOfGame.instance._runningTime > 1 && _targetList.Count > 0 && _aiList.Count > 0)
		{
			ReleaseAI();
		}
	}
	public void ReleaseAI()
	{
		_mLastThrowTime = Time.time;
		int _mPointIndex = UnityEngine.Random.Range(0, _generationPoints.Length);
		int _mAIIndex = UnityEngine.Random.Range(0, _aiList.Count);
		_mloadedAI = _aiList[_mAIIndex];
        _mloadedAI.transform.position = _generationPoints[_mPointIndex].position;
		_mloadedAI.transform.rotation = Quaternion.identity;
        _mloadedAI.GetComponent<Rigidbody>().isKinematic = false;
        _mloadedAI.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

        AIManager _myAIManager = _mloadedAI.GetComponent<AIManager>();
		_myAIManager.PlayBirdSound();
		_myAIManager._myGenerationManager = this;
		
		// The launched bird leaves the pool, so it cannot be picked again until it is re-added to
		// _aiList.
		_aiList.Remove(_mloadedAI);
		int _mTargetIndex = UnityEngine.Random.Range(0, _targetList.Count);
		if(_myAIManager._typeOfAI == AIManager._aiType.NORMAL)
		{
			// The computed speed is applied along the spawn point's forward direction, which Init
			// tilted upward by _angle.
			_throwSpeed = ProjectileVelocity.InitialVelocity(_targetList[_mTargetIndex].transform.position, _generationPoints[_mPointIndex], _angle);
			_mloadedAI.GetComponent<Rigidbody>().velocity = _generationPoints[_mPointIndex].forward * _throwSpeed;
		}
		else
		{
			float _distance = Vector3.Distance(_targetList[_mTargetIndex].transform.position, _generationPoints[_mPointIndex].position);
			// A straight flight covers the distance in _straightTime seconds; for example, a
			// target 12 units away with _straightTime 2 gives a speed of 6. Gravity is turned off
			// so the bird stays on that line.
			_throwSpeed = _distance / _straightTime;
			_mloadedAI.GetComponent<Rigidbody>().useGravity = false;
			_mloadedAI.GetComponent<Rigidbody>().velocity = (_targetList[_mTargetIndex].transform.position - _generationPoints[_mPointIndex].position).normalized * _throwSpeed;
		}
		// With float arguments, Random.Range can return both bounds.
		_delay = UnityEngine.Random.Range(_minimumDelay, _maximumDelay);
	}
	public void GenerateAI(GameObject myAI)	
	{
	}
	public void Init()
	{
		_targetList.Clear();
        
		foreach(GameObject _target in _aiTargets)
		{
			_target.SetActive(true);
			_target.GetComponent<Collider>().enabled = true;
			_targetList.Add(_target);
		}
		_aiList.Clear();
		foreach(GameObject a in _ai)
		{
			a.SetActive(true);
			a.GetComponent<Rigidbody>().isKinematic = true;
			// Pooled birds are parked at z = -100 and made kinematic, so physics leaves them there
			// until ReleaseAI.
			a.transform.position = new Vector3(0f, 0, -100f);
			_aiList.Add(a);
		}
		foreach(Transform _point in _generationPoints)
		{
			_point.LookAt(_aiTarget);
            // LookAt aims the point at _aiTarget, then the pitch is replaced by -_angle. In Unity
            // a negative x rotation tilts forward upward, so the default 5 raises the launch
            // direction by 5 degrees.
            _point.transform.eulerAngles = new Vector3(-_angle, _point.eulerAngles.y, _point.eulerAngles.z);
		}
	}
	
	public void RemoveTarget(GameObject _mtargetToRemove)
	{
		// Disabling the collider and dropping the target from the pick list means later releases
		// choose only among the remaining targets. Once no targets remain, Update stops releasing.
		_mtargetToRemove.GetComponent<Collider>().enabled = false;
		_targetList.Remove(_mtargetToRemove);
	}
	public void OnPauseStopAI()
	{
		foreach(GameObject AI in _ai)
		{
			// Birds missing from _aiList are in flight; making them kinematic freezes them where
			// they are.
			if(!_aiList.Contains(AI))
			{
				AI.GetComponent<Rigidbody>().isKinematic = true;
			}
		}
	}
}
