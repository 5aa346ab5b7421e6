/*
 * Publishes itself through the static instance set in Awake, carrying a button-click clip and a
 * screen manager reference.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public AudioClip _ButtonClick;
    public ScreenManager _ScreenManager;

    void Awake()
    {
        instance = this;
    }

}
