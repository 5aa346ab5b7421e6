using UnityEngine;

// An item of a screen; screens tell items apart by their object's name.
public class GUIItem : MonoBehaviour
{
}
