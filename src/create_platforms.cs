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
			// The next segment goes 59 units right of this trigger's own parent segment.
			pos = new Vector3 (transform.parent.position.x+59f,transform.parent.position.y,transform.parent.position.z);
			// cnt keeps each trigger to a single spawn however often it is hit.
			if(cnt==0){
				cnt++;
				Instantiate(_platform,pos,_platform.transform.rotation);
				Debug.Log("created");
			}
		}
	}
}
