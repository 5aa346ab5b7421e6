using UnityEngine;

// An action does nothing until it is run; it then runs over its duration in game time and tells,
// through mbDone, when it has finished.
public class CAction : MonoBehaviour
{
	public float _duration;
	public bool mbDone;
	bool mbRunning;
	float mfStartTime;

	public void runAction()
	{
		mbRunning = true;
		mbDone = false;
		mfStartTime = Time.time;
		OnActionStart();
	}

	protected virtual void OnActionStart()
	{
	}

	// Returns true once the action has finished.
	protected virtual bool OnActionUpdate(float pElapsed)
	{
		return pElapsed >= _duration;
	}

	void Update()
	{
		if (mbRunning && OnActionUpdate(Time.time - mfStartTime))
		{
			mbRunning = false;
			mbDone = true;
		}
	}
}
