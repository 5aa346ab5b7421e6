/*
 * Collects a power-up with a swipe through any collider whose name matches this GameObject's name.
 * A press starts the gesture. Once the ray has touched such a collider, the pointer is
 * _swipeDistance from the press, and the ray now hits a differently named collider, the touched
 * object is deactivated. The check runs whatever the game state is.
 */
using UnityEngine;

public class PowerUpCollectControls : MonoBehaviour 
{
	public float _swipeDistance;
	private Vector3 _mStartTouchPosition;
	private Vector3 _mCurrentTouchPosition;
	Ray ray;
	RaycastHit hit;
	private bool _mbPowerUpTouch;
	private GameObject _mgHitPowerUp;
	public enum _flickStates
	{
		IDLE,
		ACTIVE
	}
	
	public _flickStates _mCurrentState;
	
	private Vector3 _mHitScreenPosition;

	private string _nameToCheck;

	// Use this for initialization
	void Start () 
	{
		_nameToCheck = gameObject.name;
	}
	
	// Update is called once per frame
	void Update () 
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
				// Only names are compared, so any collider with the same name counts as this
				// power-up.
				if(hit.collider.name == _nameToCheck)
				{
					_mbPowerUpTouch = true;
					_mgHitPowerUp = hit.collider.gameObject;
					_mHitScreenPosition = Input.mousePosition;
				}
			}
			
			if(_mbPowerUpTouch && Vector3.Distance(_mCurrentTouchPosition, _mStartTouchPosition) >= _swipeDistance)
			{
				if(Physics.Raycast(ray.origin, ray.direction, out hit))
				{
					if(hit.collider.name != _nameToCheck)
					{
                        // Limits the frame time Unity reports to any one frame to 0.01 s.
                        Time.maximumDeltaTime = 0.01f;
						_mgHitPowerUp.SetActive(false);
						Debug.Log("PowerUp Collected");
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



	void ResetValues()
	{
		_mCurrentTouchPosition = _mStartTouchPosition = Vector3.zero;
		_mCurrentState = _flickStates.IDLE;
		_mbPowerUpTouch = false;
	}
}
