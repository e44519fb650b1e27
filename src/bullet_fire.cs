using UnityEngine;

public class bullet_fire : MonoBehaviour {
	public GameObject bullet;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void fire(){
		// Spawns the bullet 1.5 units right of this object, keeping the prefab's rotation.
		Instantiate (bullet, new Vector3 (gameObject.transform.position.x+1.5f, gameObject.transform.position.y, gameObject.transform.position.z), bullet.transform.rotation);
	}
}
