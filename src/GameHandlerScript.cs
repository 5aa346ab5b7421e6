using UnityEngine;

// Holds the mode of the game scene, which each scene sets.
public class GameHandlerScript : MonoBehaviour
{
	public static GameHandlerScript instance;
	public enum GameModes
	{
		Arcade,
		FentaNor
	}
	public GameModes _GameModes;

	void Awake()
	{
		instance = this;
	}
}
