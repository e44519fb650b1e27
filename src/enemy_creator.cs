/*
 * On start, reactivates all coin-tagged objects, then spawns one enemy and a few coins on this
 * segment's child platforms.
 */
using UnityEngine;

public class enemy_creator : MonoBehaviour {
	GameObject spawn;
	public GameObject enemy;
	public GameObject coin;
	int n;

	// Use this for initialization
	void Start () {
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("coin")) {
			g.SetActive(true);
		}
		int x = Random.Range (1, 4);
		Debug.Log ("/" + gameObject.name + "/plat" + x + "/" + x);
		spawn = transform.Find ("plat" + x + "/" +x).gameObject;	
		Instantiate(enemy,spawn.transform.position,enemy.transform.rotation);
		n=Random.Range(1,4);
		for(int i=1;i<=n;i++)
		{
			// With x = 2 and n = 3, coins land within 2 units of platforms 1 and 3, and the
			// enemy's platform is skipped.
			if(spawn.name!=i.ToString())
			Instantiate(coin,new Vector3(Random.Range(transform.Find("plat" + i + "/" +i).position.x-2,transform.Find("plat" + i + "/" +i).position.x+2),transform.Find("plat" + i + "/" +i).position.y,0),coin.transform.rotation);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
