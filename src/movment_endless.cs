using UnityEngine;

public class movment_endless : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	private bool grounded;
	private bool jump;
	// Update is called once per frame
	void Update () {
		// A jump requested in the air stays pending and fires on landing.
		if (jump) {
						if (!grounded)
								return;
						// One push up and forward; clearing grounded blocks another until touching
						// ground.
						rigidbody2D.AddForce (Vector2.up * 700);
						gameObject.GetComponent<Animator> ().SetBool ("jump", true);
						this.gameObject.GetComponentInChildren<ParticleSystem> ().renderer.enabled = true;
		grounded=false;
		rigidbody2D.AddForce (Vector2.right * 200);
		jump=false;
				} else {
			if(!grounded)
				return;
			gameObject.GetComponent<Animator>().SetBool("jump",false);
			// Runs right at 5 units per second only while grounded.
			transform.Translate(Vector3.right*5*Time.deltaTime);
				}
	}


	void OnCollisionEnter2D(Collision2D c){
				// Only "ground"-tagged contacts restore grounding and hide the jump particles.
				if (c.gameObject.tag == "ground") {
						grounded = true;		
						this.gameObject.GetComponentInChildren<ParticleSystem> ().renderer.enabled = false;
				}
	}

	public void jump_player(){
		jump = true;
	}
}
