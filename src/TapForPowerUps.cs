/*
 * Activates the super flick power-up when the player double-taps during play. A release sets hold
 * for 0.2 s, and a second release while hold is still set counts as the double tap. In Arcade mode
 * this requires a stored SuperFlick count of at least 1; otherwise it opens the revive pop-up.
 * FentaNor mode checks its own flag instead.
 */
using UnityEngine;

public class TapForPowerUps : MonoBehaviour
{
    public bool hold;
    public float secondsToWait;
    public SuperFlickManager _superFlickManager;

    void Start()
    {

    }

    void Update()
    {           
            // Taps are ignored unless the game is running, the power-up is not already active and
            // CountPowerUp is 5 or less.
            if (StatusOfGame.instance._currentState == StatusOfGame._gameStates.RUNNING && _superFlickManager._powerUpFlick.enabled == false && PowerUpsHandler.instance.CountPowerUp <=5)
            {


                // The check comes before hold is set below, so the first tap only arms it: a
                // release at 0 s sets hold, and a release at 0.15 s triggers.
                if (hold == true)
                {
                    if (Input.GetMouseButtonUp(0))
                    {
                        if (GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.Arcade)
                        {
                            if (PlayerPrefs.GetInt("SuperFlick") >= 1)
                            {
                                PowerUpsHandler.instance.CountPowerUp++;
                                _superFlickManager.EnablePowerUp();
                                _superFlickManager.DisableIcons();                               
                            }
                            else
                            {
                                if(GameObject.Find("PauseButton(Clone)")!=null)
                                {
                                    GameObject.Find("PauseButton(Clone)").GetComponent<MyInGameElements>().LoadRevive();
                                }
                                // Switches the game to REVIVE, which stops the AI and hides the
                                // icons.
                                StatusOfGame.instance.RevivePopUp();
                            }
                        }
                        else if (GameHandlerScript.instance._GameModes == GameHandlerScript.GameModes.FentaNor)
                        {
                            if (PlayerPrefs.GetInt("FentanorSuperFlick") >= 1)
                            {
                                _superFlickManager.EnablePowerUp();
                                _superFlickManager.DisableIcons();
                            }
                        }
                    }
                }
            if (Input.GetMouseButtonUp(0))
                {
                    hold = true;
                    Invoke("Waiting", 0.2f);
                }
            }            
    }
    void Waiting()
    {
        // Closes the double-tap window opened 0.2 s earlier.
        hold = false;
    }
}
