/*
 * Handles the normal flick gesture while the game runs. A press records the start point and
 * switches to ACTIVE. Each frame the pointer is raycast, and any AI collider under it is
 * remembered. Once the pointer is _swipeDistance pixels from the press point and the ray hits
 * something other than an AI body, that AI is launched toward the hit point, and a sound and score
 * follow if it was still in range. A release, or any flick attempt, returns the state to IDLE.
 */
using UnityEngine;

public class FlickController : MonoBehaviour 
{
	public ScoreManager _scoreManager;
	public float _swipeDistance;
	private Vector3 _mStartTouchPosition;
	private Vector3 _mCurrentTouchPosition;
	Ray ray;
	RaycastHit hit;
	private bool _mbAiTouch;
	private GameObject _mgHitAI;
	public AudioClip _onFlickBirdSound;
	public AudioClip _blackBirdSound;
	public enum _flickStates
	{
		IDLE,
		ACTIVE
	}

	public _flickStates _mCurrentState;

	private Vector3 _mAiHitScreenPosition;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(StatusOfGame.instance._currentState == StatusOfGame._gameStates.RUNNING)
		{
			if(_mCurrentState == _flickStates.IDLE)
			{
				if(Input.GetMouseButtonDown(0))
				{
					_mStartTouchPosition = Input.mousePosition;
					_mCurrentState = _flickStates.ACTIVE;
				}
			}
			else if(_mCurrentState == _flickStates.ACTIVE)
			{
				_mCurrentTouchPosition = Input.mousePosition;

				ray = Camera.main.ScreenPointToRay(_mCurrentTouchPosition);
				if(Physics.Raycast(ray.origin, ray.direction, out hit))
				{
					if(hit.collider.tag == "AI")
					{
						_mbAiTouch = true;
						// A later touch on another AI overwrites this, so the last AI under the
						// pointer is the one flicked.
						_mgHitAI = hit.collider.gameObject;
						_mAiHitScreenPosition = Input.mousePosition;
					}
				}

				// The distance is measured in screen pixels from the press point, not from where
				// the AI was first touched.
				if(_mbAiTouch && Vector3.Distance(_mCurrentTouchPosition, _mStartTouchPosition) >= _swipeDistance)
				{
					if(Physics.Raycast(ray.origin, ray.direction, out hit))
					{
						if(hit.collider.tag != "AI" && hit.collider.tag != "AIInnerBody")
						{

							AIManager _aiManager = _mgHitAI.GetComponent<AIManager>();
							// Incremented before any check, even when the flick is refused.
							// Example: a first flick takes it from 0 to 1 and may score, while a
							// second within a second makes it 2 and scores nothing.
							_aiManager.counter++;
							if(!_aiManager.GetEggCollision())
							{
								bool collide = _aiManager.AddForceOnFlick(hit.point);

								if(!collide)
								{
									if(_aiManager.counter < 2)
									{
										// Sound and score need the AI beyond z 1.8; beyond z 34 it
										// scores AddScore(100, 0) shown with false, otherwise
										// AddScore(100, 50) shown with true.
										if(_mgHitAI.transform.position.z > 1.8f)
										{
											if(_mgHitAI.name == "Black1" || _mgHitAI.name == "Black2")
											{
												AudioSource.PlayClipAtPoint(_blackBirdSound, Vector3.zero);
											}
											else
											{
												AudioSource.PlayClipAtPoint(_onFlickBirdSound, Vector3.zero);
											}	
											
											if(_mgHitAI.transform.position.z > 34.0f)
											{
												_scoreManager.AddScore(100, 0);
												_scoreManager.DisplayScore(_mAiHitScreenPosition, false);
											}
											else
											{
												_scoreManager.AddScore(100, 50);
												_scoreManager.DisplayScore(_mAiHitScreenPosition, true);
											}
										}
									}
								}
							}
							
							// Resetting after an attempt means one swipe yields at most one flick.
							ResetValues();
						}
					}
				}
				if(Input.GetMouseButtonUp(0))
				{
					ResetValues();
				}
			}
		}
	}
	void ResetValues()
	{
		_mCurrentTouchPosition = _mStartTouchPosition = Vector3.zero;
		_mCurrentState = _flickStates.IDLE;
		_mbAiTouch = false;
	}
}
