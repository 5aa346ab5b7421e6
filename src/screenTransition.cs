/*
 * Sets the ambient light to white, then builds a CSequence on this object that runs a one-second
 * CDelayTime followed by a CScreenChangeColor toward opaque black. Update does nothing.
 */
using UnityEngine;

public class screenTransition : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
		RenderSettings.ambientLight =new Color(1f,1f,1f,1f); 
		CDelayTime actionDelay = gameObject.AddComponent<CDelayTime> ();
		actionDelay.actionWithDuration (1.0f);
		CScreenChangeColor actionAlpha = gameObject.AddComponent<CScreenChangeColor>();
		actionAlpha.actionWith(new Color (0.0f,0.0f,0.0f,1f),1f);
		CSequence action1 = gameObject.AddComponent<CSequence>();
		action1.actionWithActions (actionDelay,actionAlpha);
		action1.runAction ();	
	}
	
	// Update is called once per frame
	void Update ()
    {

    }
}
