// Runs its actions one after another.
public class CSequence : CAction
{
	CAction[] mActions;
	int miCurrent;

	public void actionWithActions(params CAction[] pActions)
	{
		mActions = pActions;
	}

	protected override void OnActionStart()
	{
		miCurrent = 0;
		mActions[0].runAction();
	}

	protected override bool OnActionUpdate(float pElapsed)
	{
		if (mActions[miCurrent].mbDone)
		{
			miCurrent++;
			if (miCurrent < mActions.Length)
			{
				mActions[miCurrent].runAction();
			}
		}
		return miCurrent >= mActions.Length;
	}
}
