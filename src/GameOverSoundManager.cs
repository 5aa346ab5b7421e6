/*
 * Plays the game-over clip once, delay seconds after Start; the played flag stops Update from
 * repeating it on every later frame.
 */
using UnityEngine;

public class GameOverSoundManager : MonoBehaviour
{
    public AudioClip _gameOverSound;
    private float loadTime;
    public float delay;
    private bool played;

    void Start()
    {
        loadTime = Time.time;
    }

    void Update()
    {
        if (!played && Time.time - loadTime >= delay)
        {
            AudioSource.PlayClipAtPoint(_gameOverSound, Vector3.zero);
            played = true;
        }
    }
}
