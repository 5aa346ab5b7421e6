/*
 * Holds two string fields, clicked and installed, with no behaviour.
 */
using UnityEngine.Networking;
using UnityEngine;

public class parseJSON
{
    public string clicked;
    public string installed;

}
