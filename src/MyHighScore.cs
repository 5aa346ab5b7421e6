/*
 * At Awake, when _getHighScore is set, shows the stored DB_BestScore value in this object's
 * GUIText.
 */
using UnityEngine;

public class MyHighScore : MonoBehaviour
{

	public bool _getHighScore;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	void Awake ()
	{
		if(_getHighScore)
		{
			GetComponent<GUIText>().text = PlayerPrefs.GetInt("DB_BestScore").ToString();


		}
		else
		{

		}
	}	
}
