/*
 * On spawn, plays the crack sound and places an egg-liquid prefab at this object's position,
 * converted from world space into 0–1 fractions of the screen.
 */
using UnityEngine;

public class CrackedEggs : MonoBehaviour {
    public AudioClip _crackSound;
    public GameObject _eggLiquid;

    // Use this for initialization
    void Start()
    {
        AudioSource.PlayClipAtPoint(_crackSound, Vector3.zero);
        GenerateEggLiquid();
    }

    void GenerateEggLiquid()
    {
        Vector3 _position = Camera.main.WorldToScreenPoint(transform.position);
        // Dividing pixels by screen size normalizes the point, e.g. x 480 on a 960-wide screen
        // becomes 0.5.
        Vector3 _location = new Vector3(_position.x / Screen.width,
                                        _position.y / Screen.height, 0);
        Instantiate(_eggLiquid, _location, Quaternion.identity);
    }
}
