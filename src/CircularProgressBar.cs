/*
 * Counts time toward _fTotalDuration only while display is set and the game state is RUNNING,
 * drives the lifeBar material's _Cutoff from the remaining fraction, and calls DisablePowerUp once
 * time is up; Init starts or restarts it.
 */
using UnityEngine;

public class CircularProgressBar : MonoBehaviour {

	public float _fTotalDuration;
	public float mfCurrentDuration;
    public Renderer lifeBar;
    bool display;
    Transform myTransform;
    public SuperFlickManager _superFlickManager;
    // Use this for initialization
    void Start () {
        myTransform = transform;
    }
	
	// Update is called once per frame
	void Update () {
		
	if(display == true && StatusOfGame.instance._currentState == StatusOfGame._gameStates.RUNNING)
        {
            if (Mathf.Approximately(mfCurrentDuration, _fTotalDuration) == false)
            {
                mfCurrentDuration += Time.deltaTime;
                // Maps elapsed time to the remaining fraction, from 1 down to 0; with a total of
                // 10 and 2.5 elapsed this gives 0.75.
                lifeBar.material.SetFloat("_Cutoff", Mathf.InverseLerp(_fTotalDuration, 0, mfCurrentDuration));
            }

            if (mfCurrentDuration >= _fTotalDuration || Mathf.Approximately(mfCurrentDuration, _fTotalDuration))
                _superFlickManager.DisablePowerUp();

        }
	}

    public void Init()
    {
        display = true;
        mfCurrentDuration = 0f;
        // Turns the component back on so Update runs again.
        enabled = true;
    }
}
