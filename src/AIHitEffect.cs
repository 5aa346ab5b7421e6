/*
 * Bursts a set of rigidbodies outward from this object's position, then destroys the whole object
 * after _destroyTime seconds. Awake gives each body a velocity away from the centre and a spin
 * about its own up axis. Start records the time that Update measures from. With the default
 * _destroyTime of 0, the object is destroyed on its first Update.
 */
using UnityEngine;

public class AIHitEffect : MonoBehaviour 
{
	public float _speed = 2f;
	public float _angularVelocity = 8f;
	public Rigidbody[] bodies;

	public float _destroyTime = 0f;
	private float _mStartTime;
	void Start () 
	{
		_mStartTime = Time.time;
	}
	void Awake()
    {
        foreach(Rigidbody body in bodies)
        {
			_speed = UnityEngine.Random.Range(_speed,_speed);
            body.velocity = (body.transform.position - transform.position).normalized * _speed;
            body.angularVelocity = body.transform.up * _angularVelocity;
        }
    }

	void Update () 
	{
		if(Time.time - _mStartTime >= _destroyTime)
		{
			Destroy(gameObject);
		}
	}
}
