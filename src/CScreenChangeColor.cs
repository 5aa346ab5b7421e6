using UnityEngine;

// Changes the screen's colour (the ambient light) from what it is to a colour over its duration.
public class CScreenChangeColor : CAction
{
	Color mStartColor;
	Color mEndColor;

	public void actionWith(Color pColor, float pDuration)
	{
		mEndColor = pColor;
		_duration = pDuration;
	}

	protected override void OnActionStart()
	{
		mStartColor = RenderSettings.ambientLight;
	}

	protected override bool OnActionUpdate(float pElapsed)
	{
		RenderSettings.ambientLight = Color.Lerp(mStartColor, mEndColor, pElapsed / _duration);
		return base.OnActionUpdate(pElapsed);
	}
}
