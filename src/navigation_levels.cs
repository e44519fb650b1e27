/*
 * Drives menu and level buttons. Each button's GameObject name is the scene it loads, and a click
 * plays a punch and splash sound before a fade. Escape returns to the start scene, first showing a
 * loaded interstitial, and next buttons on every third level may show one too.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using System.Collections;

public class navigation_levels : MonoBehaviour {
public AudioClip splash;
	
// Use this for initialization
void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Outside the level list scene, the name of the object tagged next is stored as the shared
		// level_name.
		if (Application.loadedLevelName != "levels") {
						GoogleMobileAdsDemoScript.level_name = GameObject.FindGameObjectWithTag ("next").name;
				}

		StartCoroutine (button_pop ());
}
	
// Update is called once per frame
void Update () {
		// GetKeyDown is true only on the frame back is pressed, so holding it acts once.
		if (Input.GetKeyDown (KeyCode.Escape)) {
						// With an ad ready, only level_name is set to start and the ad is shown,
						// so no scene loads here.
						if (GoogleMobileAdsDemoScript.instance.interstitial.IsLoaded ()) {
								GoogleMobileAdsDemoScript.level_name = "start";
								GoogleMobileAdsDemoScript.instance.interstitial.Show ();
						} else {
								Application.LoadLevel ("start");
						}
				}
}
	
/// <summary>
/// Click handler in which the punch rotation, the sound and the delayed scene change run together.
/// </summary>
public void lvl()
	{
		iTween.PunchRotation (gameObject, new Vector3 (0, 2, 0), 1);
		gameObject.AddComponent<AudioSource>();
		AudioSource audio = GetComponent<AudioSource>();
		audio.clip = splash; 
		audio.rolloffMode = AudioRolloffMode.Linear;
		audio.Play ();
	StartCoroutine (change());
	}

	public void start ()
	{
	// Fades to the scene named after this object.
	AutoFade.LoadLevel(gameObject.name,1,1,Color.black);
	}

	public void home()
	{
	AutoFade.LoadLevel("start",1,1,Color.black);
	}

	IEnumerator change()
	{
		// The half-second wait lets the punch and splash begin before the scene changes.
		yield return new WaitForSeconds (0.5f);

				// Every third level from lvl3 to lvl99, or the start scene, is an ad point. For
				// example, a next button in lvl6 with an interstitial loaded shows it, while lvl7
				// just fades.
				if (Application.loadedLevelName == "lvl3" || Application.loadedLevelName == "lvl6" || Application.loadedLevelName == "lvl9" || Application.loadedLevelName == "lvl12" || Application.loadedLevelName == "lvl15" || Application.loadedLevelName == "lvl18" || Application.loadedLevelName == "lvl21" || Application.loadedLevelName == "lvl24" || Application.loadedLevelName == "lvl27" || Application.loadedLevelName == "lvl30" || Application.loadedLevelName == "lvl33" || Application.loadedLevelName == "lvl36" || Application.loadedLevelName == "lvl39" || Application.loadedLevelName == "lvl42" || Application.loadedLevelName == "lvl45" || Application.loadedLevelName == "lvl48" || Application.loadedLevelName == "lvl51" || Application.loadedLevelName == "lvl54" || Application.loadedLevelName == "lvl57" || Application.loadedLevelName == "lvl60" || Application.loadedLevelName == "lvl63" || Application.loadedLevelName == "lvl66" || Application.loadedLevelName == "lvl69" || Application.loadedLevelName == "lvl72" || Application.loadedLevelName == "lvl75" || Application.loadedLevelName == "lvl78" || Application.loadedLevelName == "lvl81" || Application.loadedLevelName == "lvl84" || Application.loadedLevelName == "lvl87" || Application.loadedLevelName == "lvl90" || Application.loadedLevelName == "lvl93" || Application.loadedLevelName == "lvl96" || Application.loadedLevelName == "lvl99" || Application.loadedLevelName == "start") {
						if (gameObject.tag == "next") {
								if (GoogleMobileAdsDemoScript.instance.interstitial.IsLoaded ()) {
										GoogleMobileAdsDemoScript.instance.ShowInterstitial ();
										AutoFade.LoadLevel (gameObject.name, 0.5f, 0.5f, Color.black);
								} else {
										AutoFade.LoadLevel (gameObject.name, 0.5f, 0.5f, Color.black);
								}
						} else {
								AutoFade.LoadLevel (gameObject.name, 0.5f, 0.5f, Color.black);
						}
				} else {
						AutoFade.LoadLevel (gameObject.name, 0.5f, 0.5f, Color.black);
				}
	}
	
	IEnumerator button_pop() {

		// Restarts itself after each short wait, so the punch repeats for as long as the object
		// lives.
		yield return new WaitForSeconds (0.001f);
		iTween.PunchPosition (gameObject, new Vector3 (0, 1.5f, 0), 2.5f);
		StartCoroutine (button_pop());
	}
}
