/*
 * Debug 2D mover: A and D push sideways, Space pushes up, and a downward ray logs when it is over
 * a Finish object.
 */
using UnityEngine;

public class sample_move : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}	
	
	void FixedUpdate () 
	{
		Debug.DrawRay (gameObject.transform.position, Vector3.down * 5, Color.green);
		RaycastHit hit;
		if (Physics.Raycast(gameObject.transform.position, Vector3.down, out hit, 5)){
			if(hit.collider.gameObject.tag == "Finish"){
				Debug.Log (" hey");
			}
		}
		// Forces are added every physics step while a key is held, so they accumulate.
		if(Input.GetKey(KeyCode.A)){
			rigidbody2D.AddForce(-Vector2.right * 20);
		}
		if(Input.GetKey(KeyCode.D)){
			rigidbody2D.AddForce(Vector2.right * 20);
		}
		if(Input.GetKey(KeyCode.Space)){
			rigidbody2D.AddForce(Vector2.up * 100);
		}
	}
}
