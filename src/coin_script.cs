/*
 * Handles coin pickups: when the player touches a coin, it spawns a burst, destroys the coin, adds
 * 10 to a shared total and shows that total in coin_text.
 */
using UnityEngine;
using UnityEngine.UI;

public class coin_script : MonoBehaviour {
	/// <summary>
	/// Static, so the total carries over from one scene load to the next.
	/// </summary>
	public static int coin_count=0;
	public GameObject burst;
	GameObject coin_ui;

	// Use this for initialization
	void Start () {
		coin_ui=GameObject.Find ("coin_text");
		coin_ui.GetComponent<Text> ().text = coin_count.ToString ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D c){
		if (c.gameObject.name == "player") {
			Instantiate(burst,gameObject.transform.position,burst.transform.rotation);
			Destroy(gameObject);
			coin_count+=10;
			coin_ui.GetComponent<Text>().text=coin_count.ToString();
		}
	}
}
