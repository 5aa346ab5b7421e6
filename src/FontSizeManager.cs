/*
 * Scales the GUIText font size by screen width relative to 480 pixels.
 */
using UnityEngine;

public class FontSizeManager : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		GetComponent<GUIText>().fontSize = (int)(GetComponent<GUIText>().fontSize*Screen.width/480.0f);
	}
}
