/*
 * Controls one flying AI body that waits as a kinematic body at its start position and is launched
 * by a flick. While the game runs it turns to face along its velocity. It returns itself to the
 * generation manager's _aiList when it drops below y -74.5, passes behind z -10, lands on Ground
 * or strikes an egg, and membership in that list is what blocks AddForceOnFlick. An egg strike
 * hides the egg, spawns a cracked copy and a died-AI object, removes the target and ends the game
 * once no targets remain. counter and _collisionTime limit repeated hits, and FlickController also
 * increments counter.
 */
using UnityEngine;

public class AIManager : MonoBehaviour 
{
	/// <summary>
	/// Its _aiList holds the bodies waiting to be launched; this class adds itself there and checks
	/// membership before launching or re-adding.
	/// </summary>
	public AIGenerationManager _myGenerationManager;
	public ScoreManager _scoreManager;
	public Transform[] _bodyParts;
	public enum _aiType
	{
		NORMAL,
		FAST
	}
	private Transform myTransform;
	public Vector3 _myStartPosition;
	public GameObject[] _CrackedEgg;
	public GameObject _diedAI;
	public Animation _myAnimation;
	private Vector3 _mOnPauseVelocity;
	public bool _isFlicked;
	/// <summary>
	/// Set by an accepted egg hit and cleared in Update once z is between 10 and 255; while set,
	/// flicks are refused and further egg hits are not counted.
	/// </summary>
	bool isCollided;
	/// <summary>
	/// Incremented by each gated egg collision here and by each flick attempt in FlickController;
	/// only a value below 2 after the increment lets an egg hit count, and it returns to 0 one
	/// second after _collisionTime.
	/// </summary>
	public int counter;
	public _aiType _typeOfAI;
	private float _collisionTime;
	// Use this for initialization
	void Start () 
	{
		myTransform = transform;
		// Recorded once and used as the respawn point by AddInList and the Ground branch.
		_myStartPosition = transform.position;
		_mMyCollider = GetComponent<Collider>();
	}

	public void Init()
	{
		myTransform.rotation = Quaternion.identity;
		GetComponent<Rigidbody>().isKinematic = true;
	}
	// Update is called once per frame
	void Update () 
	{
		if(StatusOfGame.instance._currentState == StatusOfGame._gameStates.PAUSED)
		{

		} 
		else if(StatusOfGame.instance._currentState == StatusOfGame._gameStates.RUNNING)
		{
			_myAnimation.Play();
			// The up axis is turned along the travel direction only while the body has no spin, so
			// the spin set by a flick stops this alignment until it dies out.
			if(GetComponent<Rigidbody>().angularVelocity == Vector3.zero)
			{
				myTransform.up = GetComponent<Rigidbody>().velocity.normalized;
			}
		}


		if(myTransform.position.z > 10.0f)
		{
			if(myTransform.position.z < 255)
			{
				isCollided = false;
			}
		}


		// Example: an egg hit recorded at t = 5.0 s lets counter be zeroed from t = 6.0 s onward.
		if((Time.time - _collisionTime) >= 1.0f)
		{
			counter = 0;
		}

		if(StatusOfGame.instance._currentState == StatusOfGame._gameStates.RUNNING)
		{
			if(myTransform.position.y <= -74.5f || myTransform.position.z < -10)
			{
				// The membership check keeps a body that is already pooled from being added and
				// reset again every frame while it stays out of bounds.
				if(!_myGenerationManager._aiList.Contains(gameObject))
				{
					AddInList();
				}
			}
		}

	}

	/// <summary>
	/// Puts the body back in the pool; ResetValues makes it kinematic before it is moved to the
	/// start point.
	/// </summary>
	void AddInList()
	{
		_isFlicked = false;
		_myGenerationManager._aiList.Add(gameObject);
		ResetValues();
		gameObject.transform.position = _myStartPosition;
	}
	void ResetValues()
	{
		GetComponent<Collider>().isTrigger = false;
		// Only FAST bodies lose gravity here; AddForceOnFlick turns gravity back on when they are
		// launched.
		if(_typeOfAI == _aiType.FAST)
		{
			GetComponent<Rigidbody>().useGravity = false;
		}
		GetComponent<Rigidbody>().isKinematic = true;
		_myAnimation.Stop();
		_isFlicked = false;
		_mOnPauseVelocity = Vector3.zero;
		myTransform.rotation = Quaternion.identity;
	}

	void OnCollisionEnter(Collision other)
	{
		// An egg hit is considered only when none is pending, the collider is tagged Egg and at
		// least 0.5 s have passed since the last recorded collision; any other case falls to the
		// else branch.
		if(!isCollided && other.collider.tag == "Egg" && (Time.time - _collisionTime) >= 0.5f)
		{
			counter++;
			// Example: counter 0 becomes 1 and the hit counts; if a flick already raised it to 1,
			// it becomes 2 and the hit is ignored.
			if(counter < 2)
			{
				_collisionTime = Time.time;

				isCollided = true;

				GetComponent<Collider>().isTrigger = false;
				other.collider.enabled = false;
				GetComponent<Rigidbody>().useGravity = true;
				
				other.collider.gameObject.SetActive(false);
				
				// The body returns to the pool before the cracked egg is spawned and the target is
				// removed.
				AddInList();
				
				LoadCrackedEgg(other.collider.gameObject);
				_myGenerationManager.RemoveTarget(other.collider.gameObject);
				
				if(_myGenerationManager._targetList.Count == 0)
				{
					StatusOfGame.instance.OnGameOver();
				}
				
				_mgo = (GameObject)Instantiate(_diedAI, myTransform.position, Quaternion.identity);
				_mgoVelocity = GetComponent<Rigidbody>().velocity;
				
				_mgo.GetComponent<Rigidbody>().velocity = new Vector3(1.0f, 0.0f, 1.0f)*100;
			}
		} 
		else
		{
			// While flicked, striking another AI halves this body's speed and, for a non-kinematic
			// AI, the other's too, then grants a 2x multiplier at the body's screen position;
			// clearing _isFlicked allows one multiplier per flick.
			if(other.collider.tag == "AI" || other.collider.tag == "AIInnerBody")
			{
				if(_isFlicked)
				{
					Debug.Log("2X Score Multiplier");
					GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * (GetComponent<Rigidbody>().velocity.magnitude/2);

					if(other.collider.tag == "AI")
					{
						Rigidbody otherCollider = other.collider.transform.GetComponent<Rigidbody>();

						if(!otherCollider.isKinematic)
						{
							otherCollider.velocity = otherCollider.velocity.normalized * (otherCollider.velocity.magnitude/2);
						}
					}
					Vector3 mScreenPosition = Camera.main.WorldToScreenPoint(myTransform.position);

					_scoreManager.SetMultiplier(2, mScreenPosition);
					_isFlicked = false;
				}
			}
			else if(other.collider.tag == "Ground")
			{
				// Does what AddInList does, but spawns the died-AI object where the body landed
				// before moving it back to the start.
				if(!_myGenerationManager._aiList.Contains(gameObject))
				{
					_isFlicked = false;
					_myGenerationManager._aiList.Add(gameObject);
					ResetValues();
					Instantiate(_diedAI, myTransform.position, Quaternion.identity);
					gameObject.transform.position = _myStartPosition;
				}
			}
		}
	}



	/// <summary>
	/// Launches only when no egg hit is pending and the body is not pooled. The new velocity points
	/// from the body to hitPoint at twice its current speed (speed 5 becomes 10), with a spin of 10
	/// about its local right axis. The return value is isCollided alone, so a refusal because the
	/// body is pooled still returns false.
	/// </summary>
	public bool AddForceOnFlick(Vector3 hitPoint)
	{
		_myAnimation.Play();
		if(!isCollided)
		{
			if(!_myGenerationManager._aiList.Contains(gameObject))
			{
				GetComponent<Rigidbody>().isKinematic = false;
				GetComponent<Rigidbody>().velocity = (hitPoint - myTransform.position).normalized * GetComponent<Rigidbody>().velocity.magnitude * 2;
				GetComponent<Rigidbody>().angularVelocity = myTransform.right * 10.0f;
				GetComponent<Rigidbody>().useGravity = true;
				_isFlicked = true;
			}
		}
		return isCollided;
	}


	[SerializeField] Collider _mMyCollider;
	GameObject _mgo;
	Vector3 _mgoVelocity;
	public void ReleaseBodyParts()
	{
	}

	public void OnPauseStopAI()
	{
		_myAnimation.Stop();
		myTransform.rotation = myTransform.rotation;
		// The velocity is read before the body turns kinematic and is restored by OnResumeMoveAI.
		_mOnPauseVelocity = GetComponent<Rigidbody>().velocity;
		GetComponent<Rigidbody>().isKinematic = true;
	}

	public void OnResumeMoveAI()
	{
		// The body leaves kinematic mode before the saved velocity is assigned, so that the
		// assignment moves it again.
		GetComponent<Rigidbody>().isKinematic = false;
		GetComponent<Rigidbody>().velocity = _mOnPauseVelocity;
		_mOnPauseVelocity = Vector3.zero;
		_myAnimation.Play();
	}

	public void OnGameRestart()
	{
		_mOnPauseVelocity = Vector3.zero;
		myTransform.rotation = Quaternion.identity;
		ResetValues();
	}

	public void PlayBirdSound()
	{

	}

	/// <summary>
	/// Maps the egg's object name to _CrackedEgg entries 0 to 4, spawning at the egg's position
	/// with the prefab's own rotation; any other name spawns nothing.
	/// </summary>
	public void LoadCrackedEgg(GameObject _mNormalEgg)
	{
		if(_mNormalEgg.name == "EggRed")
		{
			Instantiate(_CrackedEgg[0].gameObject, _mNormalEgg.transform.position, _CrackedEgg[0].transform.rotation);
		}
		else if(_mNormalEgg.name == "EggBlue")
		{
			Instantiate(_CrackedEgg[1].gameObject, _mNormalEgg.transform.position, _CrackedEgg[1].transform.rotation);
		}
		else if(_mNormalEgg.name == "EggWhite")
		{
			Instantiate(_CrackedEgg[2].gameObject, _mNormalEgg.transform.position, _CrackedEgg[2].transform.rotation);
		}
		else if(_mNormalEgg.name == "EggGreen")
		{
			Instantiate(_CrackedEgg[3].gameObject, _mNormalEgg.transform.position, _CrackedEgg[3].transform.rotation);
		}
		else if(_mNormalEgg.name == "EggPink")
		{
			Instantiate(_CrackedEgg[4].gameObject, _mNormalEgg.transform.position, _CrackedEgg[4].transform.rotation);
		}
	}

	public bool GetEggCollision()
	{
		return isCollided;
	}
	public float GetLastCollisionTime()
	{
		return _collisionTime;
	}
}
