/*
 * Plain class with empty Start and Update. Because it does not derive from MonoBehaviour, Unity
 * never calls them.
 */
using UnityEngine;

public class AICategory
{
	void Start () 
	{
	}
	
	void Update () 
	{
	}
}
