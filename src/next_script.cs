using UnityEngine;

/// <summary>
/// Has no behaviour; it only marks an object as a script holder.
/// </summary>
public class next_script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
