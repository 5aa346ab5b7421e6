using UnityEngine;

public class PowerUpsHandler : MonoBehaviour 
{
	public static PowerUpsHandler instance;
	public SuperFlickManager _superFlickManager;
	public int CountPowerUp;
	// Use this for initialization
	void Start () 
	{
		instance = this;
		CountPowerUp = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(instance.CountPowerUp > 5)
		{
			_superFlickManager.DisableIcons();
		}
	}
}
