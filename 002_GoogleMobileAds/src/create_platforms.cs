using UnityEngine;

public class create_platforms : MonoBehaviour {
	public GameObject _platform;
	Vector3 pos;
	int cnt;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D c){
		if (c.gameObject.name == "player") {
			// The next segment goes 59 units right of the parent, found by name.
			pos = new Vector3 (GameObject.Find(transform.parent.gameObject.name).transform.position.x+59f,GameObject.Find(transform.parent.gameObject.name).transform.position.y,GameObject.Find(transform.parent.gameObject.name).transform.position.z);
			// cnt keeps each trigger to a single spawn however often it is hit.
			if(cnt==0){
				cnt++;
				Instantiate(_platform,pos,_platform.transform.rotation);
				Debug.Log("created");
			}
		}
	}
}
