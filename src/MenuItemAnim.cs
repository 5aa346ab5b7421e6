using UnityEngine;

// Moves its item to _EndPos over _Duration seconds of game time, then tells its screen it arrived.
public class MenuItemAnim : MonoBehaviour
{
	public Vector3 _EndPos;
	public float _Duration = 0.25f;
	Vector3 mvStartPos;
	float mfStartTime;
	GUIItemsManager mScreen;

	// A null screen stops the move.
	public void Play(GUIItemsManager pScreen)
	{
		mScreen = pScreen;
		mvStartPos = transform.position;
		mfStartTime = Time.time;
	}

	void Update()
	{
		if (mScreen == null)
		{
			return;
		}
		float progress = Mathf.Clamp01((Time.time - mfStartTime) / _Duration);
		transform.position = Vector3.Lerp(mvStartPos, _EndPos, progress);
		if (progress >= 1f)
		{
			GUIItemsManager screen = mScreen;
			mScreen = null;
			screen.OnItemArrived();
		}
	}
}
