/*
 * While the game runs and the pointer is held, moves this object to the point on the camera ray at
 * its starting distance from mainCamera, so the attached trail follows the finger.
 * SuperFlickManager swaps the trail texture through the two setters.
 */
using UnityEngine;

public class TrailTest : MonoBehaviour 
{
	Ray ray;
	Transform myTransform;
	public Transform mainCamera;
	private float distance;
	public Texture _defaultTrail;
	public Texture _powerUpTrail;
	public TrailRenderer _myTrail;

	// Use this for initialization
	void Start () 
	{
		myTransform = transform;
		// Measured once, so the trail stays on a sphere of this radius around the camera.
		distance = Vector3.Distance(myTransform.position, mainCamera.position); 
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(StatusOfGame.instance._currentState == StatusOfGame._gameStates.RUNNING)
		{
			if(Input.GetMouseButton(0))
			{
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				myTransform.position = ray.GetPoint(distance);
			}
		}
	}

	public void SetDefaultTrail()
	{
		// Renderer.material returns this renderer's own material instance, so only this trail
		// changes.
		_myTrail.material.mainTexture = _defaultTrail;
	}
	public void SetPowerUpTrail()
	{
        _myTrail.material.mainTexture = _powerUpTrail;
	}
}
