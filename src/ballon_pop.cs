using UnityEngine;

public class ballon_pop : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rises 1 unit per second whatever the frame rate.
		transform.Translate (new Vector3 (0, 1 * Time.deltaTime, 0));
	}

	void OnCollisionEnter(Collision c){
	}
}
