using UnityEngine;

public class bullet_mechnism : MonoBehaviour {
	public GameObject explosion_burst;
	public GameObject burst;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Travels 10 units per second along its own right axis.
		transform.Translate (Vector3.right * 10 * Time.deltaTime);
	}

	void OnCollisionEnter2D(Collision2D c){
		// Only the first contact point is used for the burst position.
		ContactPoint2D contact = c.contacts [0];

		Instantiate(explosion_burst,new Vector3(contact.point.x,contact.point.y,0),explosion_burst.transform.rotation);
		// The bullet is removed on its first collision.
		Destroy (gameObject);
	}
}
