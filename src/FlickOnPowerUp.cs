/*
 * Runs the super-flick gesture, which SuperFlickManager enables in place of FlickController. The
 * gesture's start point is where the pointer first crosses an AI, not where it was pressed. After
 * each attempt only the AI touch is cleared and the state stays ACTIVE, so one drag can flick
 * several AIs. Its gate is the AI's _isFlicked and counter values, and it does not change counter
 * itself.
 */
using UnityEngine;

public class FlickOnPowerUp : MonoBehaviour 
{
	public float swipeDistance = 10.0f; 
	private Vector3 _mStartTouchPosition;
	private Vector3 _mCurrentTouchPosition;
	Ray ray;
	RaycastHit hit;
	private GameObject _mHittedAI;
	private bool _mIsAITouch;
	private AIManager _mAiManager;
	public ScoreManager _scoreManager;
	public AudioClip _blackBirdSound;
    public AudioClip flickClip;
	public enum _flickStates
	{
		IDLE,
		ACTIVE
	}

	public _flickStates _mCurrentState;

	// Use this for initialization
	void Start () 
	{
		// Scales the threshold to screen width: 10 at 960 pixels wide becomes 20.
		swipeDistance *= Screen.width/480.0f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(StatusOfGame.instance._currentState == StatusOfGame._gameStates.RUNNING)
		{
			if(Input.GetMouseButtonDown(0))
			{
				_mCurrentState = _flickStates.ACTIVE;
			}

			if(_mCurrentState == _flickStates.ACTIVE)
			{
				_mCurrentTouchPosition = Input.mousePosition;

				ray = Camera.main.ScreenPointToRay(_mCurrentTouchPosition);
				// The result is not used; the null checks on hit.collider below cover a miss.
				Physics.Raycast(ray.origin, ray.direction, out hit);
				if(!_mIsAITouch)
				{
					if(hit.collider != null && hit.collider.tag == "AI")
					{
						_mIsAITouch = true;
						_mStartTouchPosition = _mCurrentTouchPosition;
						_mHittedAI = hit.collider.gameObject;
					}
				}

				if(_mIsAITouch)
				{
					if(hit.collider != null && hit.collider.tag != "AI")
					{
						// Squared lengths are compared to avoid a square root; a threshold of 20
						// compares against 400.
						if((_mCurrentTouchPosition - _mStartTouchPosition).sqrMagnitude >= (swipeDistance*swipeDistance))
						{
							_mAiManager = _mHittedAI.GetComponent<AIManager>();

							if(!_mAiManager._isFlicked)
							{
								if(_mAiManager.counter < 2)
								{
									if(_mHittedAI.transform.position.z > 1.8f)
									{
										// Its return value is ignored, so the score below is
										// awarded even if the launch is refused.
										_mAiManager.AddForceOnFlick(hit.point);

										if(_mHittedAI.transform.position.z > 34.0f)
										{
											_scoreManager.AddScore(100, 0);
											_scoreManager.DisplayScore(_mCurrentTouchPosition, false);
										}
										else
										{
											_scoreManager.AddScore(100, 50);
											_scoreManager.DisplayScore(_mCurrentTouchPosition, true);
										}

										if(_mHittedAI.name == "Black1" || _mHittedAI.name == "Black2")
										{
											AudioSource.PlayClipAtPoint(_blackBirdSound, Vector3.zero);
										}
										else
										{
                                            AudioSource.PlayClipAtPoint(flickClip, Vector3.zero);
										}
									}
								}
							}

							// Only the touch is cleared, so the next AI crossed in the same drag
							// starts a new swipe.
							_mIsAITouch = false;
							_mStartTouchPosition = Vector3.zero;
						}
					}
				}
			}
		}

		// This sits outside the RUNNING check, so a release resets the gesture in any game state.
		if(Input.GetMouseButtonUp(0))
		{
			ResetValues();
		}
	}
	public void ResetValues()
	{
		_mCurrentState = _flickStates.IDLE;
		_mStartTouchPosition = Vector3.zero;
		
		_mIsAITouch = false;
	}

}
