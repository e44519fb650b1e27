/*
 * Hazard that drains the player's health slider on contact and is destroyed by bullets.
 */
using UnityEngine;
using UnityEngine.UI;

public class urchin_enemy : MonoBehaviour {

	public GameObject hurt;
	public GameObject burst;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void  OnTriggerEnter2D (Collider2D c){
				if(c.gameObject.name == "player")
			{
				
				// Health at 1 or more loses 15 per touch. Below 1, the score is saved and the
				// game-over scene loads.
				if(GameObject.Find("Slider").GetComponent<Slider>().value >= 1)
				{
					GameObject.Find("Slider").GetComponent<Slider>().value -= 15;
					Instantiate(hurt,c.gameObject.transform.position,hurt.transform.rotation);
				}
				
				else{
					PlayerPrefs.SetInt("score", coin_script.coin_count);
					Application.LoadLevel("gameover");
				}
			}

		// Bullets spawn a burst effect and then remove the urchin.
		if(c.gameObject.tag == "bullet")
		{
					Instantiate (burst, gameObject.transform.position, burst.transform.rotation);
					Destroy(gameObject);
		}
	}
}
