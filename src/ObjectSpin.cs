/*
 * Resets the object's local rotation when it starts, then turns it each frame by the set per-axis
 * speeds.
 */
using UnityEngine;

[System.Serializable]
public class ObjectSpin : MonoBehaviour
{
	// Degrees per second about each axis.
	public float DegreesX, DegreesY, DegreesZ;

	public virtual void Start(){
		transform.localRotation = Quaternion.identity;
	}
	
	public virtual void Update(){
		
		transform.Rotate(
			DegreesX * Time.deltaTime,
			DegreesY * Time.deltaTime,
			DegreesZ * Time.deltaTime);
	}
}
