using UnityEngine;

public class camera_follow : MonoBehaviour {
	GameObject p;
	float pos_x;
	// Use this for initialization
	void Start () {
		p = GameObject.Find ("player");
		// Starting x becomes the furthest point reached so far.
		pos_x = p.transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		// The camera only moves forward; moving left never scrolls it back.
		if (p.transform.position.x > pos_x) {
			pos_x = p.transform.position.x;
			gameObject.transform.position = new Vector3(pos_x,0,-1);
		}
	}
}
