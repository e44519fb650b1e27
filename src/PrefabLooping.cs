/*
 * Spawns copies of FXLoop at random offsets around this object on a repeating timer, and destroys
 * each copy killtime seconds after it is created.
 */
using UnityEngine;

[System.Serializable]
public class PrefabLooping : MonoBehaviour
{
	public GameObject FXLoop;
	public float intervalMin, intervalMax, positionFactor, killtime;

	public virtual void Start(){
		// The interval is drawn once here, so every burst shares the same random period, and the
		// first burst fires immediately.
		InvokeRepeating("Burst",0,Random.Range(intervalMin,intervalMax));
	}

	public virtual void Burst(){
		if(gameObject.active){
			GameObject currentPrefab = null;
			Vector3 currentPosition = transform.position;
			
			currentPosition.x = currentPosition.x + Random.Range(-positionFactor,positionFactor);
			currentPosition.y = currentPosition.y + Random.Range(-positionFactor,positionFactor);
			currentPosition.z = currentPosition.z + Random.Range(-positionFactor,positionFactor);
			currentPrefab = (GameObject)Instantiate(FXLoop,currentPosition,transform.rotation);
			Destroy(currentPrefab.gameObject,killtime);
		}
	}
}
