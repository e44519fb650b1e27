using UnityEngine;

public class scalar_cart : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps its own height but sits 0.7 units right of "Panel", with z forced to 0.
		gameObject.transform.position = new Vector3 (GameObject.Find ("Panel").GetComponent<Transform> ().position.x + 0.7f, gameObject.transform.position.y, 0);
		// Leaves a marker object named after this one plus "pos" that records the start position
		// and scale.
		GameObject marker = new GameObject (gameObject.name + "pos");
		marker.transform.position = gameObject.transform.position;
		marker.transform.localScale = gameObject.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
