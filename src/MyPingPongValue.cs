/*
 * Pulses the alpha of this object's GUITexture between minAlpha and maxAlpha. Each frame the alpha
 * moves at most changeSpeed toward the target, with no scaling by frame time.
 */
using UnityEngine;

public class MyPingPongValue : MonoBehaviour 
{
	public float changeSpeed;
	public float minAlpha;
	public float maxAlpha;
	private float targetAlpha;

	// Use this for initialization
	void Start () 
	{
		targetAlpha = maxAlpha;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The target flips only when alpha reaches an end, so a start outside the range first
		// moves to maxAlpha.
		if(Mathf.Approximately(GetComponent<GUITexture>().color.a, minAlpha))
		{
			targetAlpha = maxAlpha;
		}
		else if(Mathf.Approximately(GetComponent<GUITexture>().color.a, maxAlpha))
		{
			targetAlpha = minAlpha;
		}

		GetComponent<GUITexture>().color = new Color(GetComponent<GUITexture>().color.r, GetComponent<GUITexture>().color.g, GetComponent<GUITexture>().color.b, Mathf.MoveTowards(GetComponent<GUITexture>().color.a, targetAlpha, changeSpeed));
	}
}
