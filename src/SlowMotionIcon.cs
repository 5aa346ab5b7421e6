using UnityEngine;

public class SlowMotionIcon : MonoBehaviour 
{
	public float _speed;
	private Transform _myTransform;
	// Use this for initialization
	void Start () 
	{
		_myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		_myTransform.Translate(-Vector3.forward * _speed * Time.deltaTime);
	}
}
