/*
 * Spins its object about its local Y axis at _Speed degrees per second, independent of frame rate.
 */
using UnityEngine;

public class RotateObjectHandler : MonoBehaviour {

	private Transform mTransform;
	public float _Speed = 10f;
	
	void Start () {
		mTransform = transform;
	}
	
	void Update () {
		mTransform.Rotate (0f, _Speed * Time.deltaTime, 0f);
	}
}
