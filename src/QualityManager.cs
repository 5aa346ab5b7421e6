using UnityEngine;

public class QualityManager : MonoBehaviour {

    // Use this for initialization
    void Start () {
	}
	
	
}
