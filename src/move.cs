/*
 * Runs a drag-to-match puzzle. Each frame a mouse ray picks the object under the pointer: held
 * Cartton items follow the pointer until they are near their target, and clicked ballon items
 * burst. Three matches start the finish once: balloons, a sound, then a delayed move of the next
 * object.
 */
using UnityEngine;
using System.Collections;
 
public class move : MonoBehaviour {
   Vector3 pos;
   GameObject obj;
   public AudioClip splash;
   public AudioClip welldone;
   public AudioClip nextlevel;
   GameObject target;
   Color[] colors={Color.cyan,Color.green,Color.yellow,Color.white};
   float dis;
   /// <summary>
   /// Matches counted so far; reaching 3 triggers the finish block in Update.
   /// </summary>
   public int cnt=0;
   int ballon_cnt=0;
   /// <summary>
   /// Set once the finish starts, so the finish never repeats while cnt stays at 3.
   /// </summary>
   bool call=false;
   public	GameObject ballon;
   public GameObject effect;
   public GameObject effect1;
   ParticleSystem[] parti;
	GameObject[] items;
	// Use this for initialization
   void Start () {
	items=GameObject.FindGameObjectsWithTag("Cartton");
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		foreach(GameObject g in items){
			if(!g.name.StartsWith("target")){
				// Draggable items start at half scale; GoBack restores this same scale when they
				// return.
				g.gameObject.transform.localScale=new Vector3(.5f,.5f,.5f);
			}
		}
	

	}
	
	// Update is called once per frame
	void Update()
	{
		if (cnt == 3 && !call) {
			GameObject.Find("Panel").SetActive(false);
			StartCoroutine(pop());
			call=true;
			StartCoroutine(go());
			AudioSource audio=GetComponent<AudioSource>();
			audio.clip=welldone;
			audio.rolloffMode=AudioRolloffMode.Logarithmic;
			audio.volume=1;
			audio.Play();
		}
		if(Input.GetKey(KeyCode.Escape)) {
			Application.LoadLevel("levels");		
		}
		RaycastHit hit;
		var ray=Camera.main.ScreenPointToRay(Input.mousePosition);
		Debug.DrawRay(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector3.forward,Color.red);
		if (Physics.Raycast (ray, out hit, Mathf.Infinity)) {
			obj=hit.collider.gameObject;
			if(Input.GetMouseButton(0)){
				target=GameObject.Find("target_"+obj.gameObject.name);
				if(obj.tag.Equals("Cartton")){
					// For example, an item named cat pairs with target_cat; a drop within 0.3
					// world units of it counts as a match.
					dis=Vector3.Distance(obj.transform.position,target.transform.position);
					obj.transform.localScale=new Vector3 (target.transform.localScale.x,target.transform.localScale.y,0f);
				if(dis<=0.3f)
						{
						target.GetComponent<SpriteRenderer>().color=Color.white;
						gameObject.audio.Play();
						iTween.PunchScale(target, new Vector3(1.0f, 1.0f, 0f), 1.0f);
						Instantiate(effect,target.transform.position,effect.transform.rotation);
						if(cnt<=3){
							cnt+=1;
							Debug.Log(cnt);

						}
						Destroy(obj.gameObject);
				

					}
				else
					{
					obj.transform.position=new Vector3(hit.point.x,hit.point.y,0.0f);
					}
				}
				if(obj.tag.Equals("ballon")){
					parti=effect1.GetComponentsInChildren<ParticleSystem>();
					foreach(ParticleSystem p in parti){
						p.startColor=obj.GetComponent<SpriteRenderer>().color;
					}
					Instantiate(effect1,obj.transform.position,effect1.transform.rotation);
					AudioSource audio=GetComponent<AudioSource>();
					audio.clip=splash;
					audio.rolloffMode=AudioRolloffMode.Logarithmic;
					audio.volume=1;
					audio.Play();
					Destroy(obj.collider.gameObject);
				}
			}

			else if(Input.GetMouseButtonUp(0)){	
				// Releasing the button sends unmatched items back after 2 seconds.
				StartCoroutine(GoBack(obj));
			}
		}
		

	}
	
	/// <summary>
	/// Spawns batches of four balloons one second apart and repeats while ballon_cnt is at most 20:
	/// the count goes 4, 8, ..., 20, one more batch reaches 24, then spawning stops.
	/// </summary>
	IEnumerator pop(){
		for(int i=1;i<=4;i++){
			// The prefab is recolored before each spawn so the clone inherits the color.
			ballon.GetComponent<SpriteRenderer>().color=colors[Random.Range(0,colors.Length)];
			Instantiate(ballon,new Vector3(Random.Range(-4.5f,4.5f),gameObject.transform.position.y+2,0),ballon.transform.rotation);
			ballon_cnt++;
			yield return new WaitForSeconds(1);
		}
		yield return new WaitForSeconds(1f);
		if(ballon_cnt<=20)
			StartCoroutine (pop ());
		else
			StopCoroutine (pop());

		}
	
	IEnumerator GoBack(GameObject g){
		yield return new WaitForSeconds(2);
		foreach(GameObject item in GameObject.FindGameObjectsWithTag("Cartton")){
			// Only items that have a marker object named with the item's name plus pos are moved
			// back.
			GameObject marker=GameObject.Find(item.name+"pos");
			if(marker!=null){
			item.transform.position=marker.transform.position;
			item.transform.localScale=new Vector3(.5f,.5f,.5f);
				}
			}
		}
	/// <summary>
	/// Five seconds after the finish, plays nextlevel and slides the next-tagged object 16 units
	/// right over one second.
	/// </summary>
	IEnumerator go(){
		yield return new WaitForSeconds(5);
		AudioSource audio=GetComponent<AudioSource>();
		audio.clip=nextlevel;
		audio.rolloffMode=AudioRolloffMode.Logarithmic;
		audio.volume=1;
		audio.Play();
		iTween.MoveBy (GameObject.FindGameObjectWithTag ("next"), new Vector3 (16, 0, 0),1);
	}
}
