/*
 * Handles purchase callbacks. A power-up purchase notifies the SuperFlick manager and refreshes
 * the "SuperFlick" count label on the game-over and pause screen clones that exist. An ad-removal
 * purchase hides the button stored by SetPuchaseButtonObject.
 */
using UnityEngine;

public class Receiver : MonoBehaviour 
{
	public SuperFlickManager _superFlickManager;
	private GameObject _mAddPurchaseButton;
    private GameObject _textUpdate;

	public void CallBackPowerUpPurchased()
	{
		_superFlickManager.CallBackAttemptsToUse ();
        _textUpdate = GameObject.Find("/GameOverScreen2(Clone)/TextTelknsLeft");
        if (_textUpdate != null)
            _textUpdate.GetComponent<GUIText>().text = PlayerPrefs.GetInt("SuperFlick").ToString();
        _textUpdate = GameObject.Find("PauseScreen(Clone)/TextTelknsLeft");
        if (_textUpdate != null)
            _textUpdate.GetComponent<GUIText>().text = PlayerPrefs.GetInt("SuperFlick").ToString();
    }

	public void CallBackRemoveAddsPurchased()
	{
		// Nothing happens if no name was registered or the lookup found no object.
		if (_mAddPurchaseButton != null) 
		{
			_mAddPurchaseButton.SetActive(false);
		}
	}

	public void SetPuchaseButtonObject(string name)
	{
		_mAddPurchaseButton = GameObject.Find (name);
	}

}
