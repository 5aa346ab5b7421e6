/*
 * A screen: its items play their MenuItemEntryAnim when Init is called (each screen's Start does),
 * and once all have arrived the screen is Settled and OnEntryAnimationComplete is called. When the
 * ScreenManager opens another screen this one exits: its items play their MenuItemExitAnim, then
 * OnExitAnimationComplete is called and the screen is destroyed. The back key reaches OnBackButton
 * while Settled, unless the screen declares its own Update.
 */
using UnityEngine;

public enum eGUI_ITEMS_MANAGER_STATE
{
	Entering,
	Settled,
	Exiting
}

public class GUIItemsManager : MonoBehaviour
{
	public ScreenManager _screenManager;
	public eGUI_ITEMS_MANAGER_STATE meState;
	int miMovingItems;

	public void Init()
	{
		meState = eGUI_ITEMS_MANAGER_STATE.Entering;
		PlayAnims(GetComponentsInChildren<MenuItemEntryAnim>());
	}

	public void Exit()
	{
		foreach (MenuItemEntryAnim anim in GetComponentsInChildren<MenuItemEntryAnim>())
		{
			anim.Play(null);
		}
		meState = eGUI_ITEMS_MANAGER_STATE.Exiting;
		PlayAnims(GetComponentsInChildren<MenuItemExitAnim>());
	}

	void PlayAnims(MenuItemAnim[] pAnims)
	{
		miMovingItems = pAnims.Length;
		foreach (MenuItemAnim anim in pAnims)
		{
			anim.Play(this);
		}
		if (miMovingItems == 0)
		{
			OnAnimsComplete();
		}
	}

	public void OnItemArrived()
	{
		miMovingItems--;
		if (miMovingItems == 0)
		{
			OnAnimsComplete();
		}
	}

	void OnAnimsComplete()
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Exiting)
		{
			OnExitAnimationComplete();
			Destroy(gameObject);
		}
		else
		{
			meState = eGUI_ITEMS_MANAGER_STATE.Settled;
			OnEntryAnimationComplete();
		}
	}

	void Update()
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackButton();
		}
	}

	public virtual void OnSelectedEvent(GUIItem item)
	{
	}

	public virtual void OnBackButton()
	{
	}

	public virtual void OnEntryAnimationComplete()
	{
	}

	public virtual void OnExitAnimationComplete()
	{
	}
}
