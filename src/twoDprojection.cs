using UnityEngine;

public class twoDprojection : MonoBehaviour 
{
	public Transform _target;
	public Rect pos;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 gui = Camera.main.WorldToScreenPoint(transform.position);
		pos.x = gui.x;
		pos.y = gui.y;
	}
}
