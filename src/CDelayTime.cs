// Waits for its duration.
public class CDelayTime : CAction
{
	public void actionWithDuration(float pDuration)
	{
		_duration = pDuration;
	}
}
