/*
 * Sets this object's material "_Cutoff" each frame from the mouse's height on screen.
 */
using System;
using UnityEngine;

[Serializable]
public class LifeBar : MonoBehaviour 
{
	public virtual void Update ()
	{
		// InverseLerp clamps to 0..1; y=540 on a 1080-pixel screen gives 0.5.
		GetComponent<Renderer>().material.SetFloat("_Cutoff", Mathf.InverseLerp(0, Screen.height, Input.mousePosition.y));
	}
	
	public virtual void Main ()
	{
	}
}
