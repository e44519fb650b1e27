using UnityEngine;

/// <summary>
/// Holds no logic; attaching it changes nothing at runtime.
/// </summary>
public class collide_oneway : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
