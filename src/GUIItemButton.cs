/*
 * A button of a screen. Its GUITexture shows the normal, hover or selected texture as the finger is
 * away, over it or pressing it (a null texture leaves it as it is). A press that starts and ends
 * over it is passed to the GUIItemsManager of its screen, the nearest one up its parents. A
 * disabled button gets no clicks.
 */
using UnityEngine;

public class GUIItemButton : GUIItem
{
	public Texture2D _texNormalState;
	public Texture2D _texSelectedState;
	public Texture2D _texHoverState;
	public Texture2D _texDisabledState;
	bool mbPressed;

	void Update()
	{
		GUITexture texture = GetComponent<GUITexture>();
		bool over = texture.HitTest(Input.mousePosition);
		if (Input.GetMouseButtonDown(0) && over)
		{
			mbPressed = true;
		}
		Texture2D state = _texNormalState;
		if (Input.GetMouseButton(0) && over)
		{
			state = mbPressed ? _texSelectedState : _texHoverState;
		}
		if (state != null)
		{
			texture.texture = state;
		}
		if (Input.GetMouseButtonUp(0))
		{
			if (mbPressed && over)
			{
				GetScreen().OnSelectedEvent(this);
			}
			mbPressed = false;
		}
	}

	GUIItemsManager GetScreen()
	{
		for (Transform t = transform; t != null; t = t.parent)
		{
			GUIItemsManager screen = t.GetComponent<GUIItemsManager>();
			if (screen != null)
			{
				return screen;
			}
		}
		return null;
	}
}
