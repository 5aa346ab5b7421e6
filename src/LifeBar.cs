using System;

[Serializable]
public class LifeBar : global::UnityEngine.MonoBehaviour 
{
	public LifeBar ()
	{
	}
	
	public virtual void Update ()
	{
		this.GetComponent<global::UnityEngine.Renderer>().material.SetFloat("_Cutoff", global::UnityEngine.Mathf.InverseLerp(0, global::UnityEngine.Screen.height, global::UnityEngine.Input.mousePosition.y));
	}
	
	public virtual void Main ()
	{
	}
}
