using UnityEngine;

public class CheckInApp : MonoBehaviour {
	
	Vector2 scale;
	Transform myTransform;
	
	// Use this for initialization
	void Start () {
	scale = new Vector2 (transform.localScale.x, transform.localScale.y);
	myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("Attempts") == 0) {
            gameObject.active = false;
        }
	}
}
