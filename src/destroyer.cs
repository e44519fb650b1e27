using UnityEngine;

public class destroyer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D c){
		// Touching this with the player ends the run.
		if (c.gameObject.name == "player") {
			Application.LoadLevel("gameover");		
		}
		else{
			// Anything else that reaches this trigger is destroyed, with its parent segment when it has one.
			Debug.Log(c.gameObject.name);
			if(c.transform.parent!=null)
			Destroy(c.transform.parent.gameObject);
			else
			Destroy(c.gameObject);
		}
	}
}
