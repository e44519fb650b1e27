/*
 * Moves a button with the mouse, and switches to moving a background object, found by name, if the
 * button has not moved once the click interval has passed. AttemptingDrag must run first, because
 * it sets the dragged object, the timer and the change flag that Update and Dragging read.
 * StopDragging ends both kinds of drag.
 */
using UnityEngine;

[System.Serializable]
public class scrollbutton : MonoBehaviour
{
	public float NextClickInterval;
	float NextClickTime;
	bool Drag, DragBackground, TransformChanged;
	GameObject ObjectToDrag;
	Vector2 MouseCoord;

	/// <summary>
	/// The default is one second between starting a drag and switching to the background drag.
	/// </summary>
	public scrollbutton(){
	    NextClickInterval = 1;
	}
	
	public virtual void Start () 
	{
	}
	
	public virtual void Update () 
	{
		// Drag does not get set to false. It's an odd issue,
		// but somehow OnMouseDown still get called when the mouse 
		// is released, not just when it is first pressed.
		if(Drag && !(Time.time <= NextClickTime) 
			&& !ObjectToDrag.transform.hasChanged){
			Drag = false;
			DragBackground = true;
		}
		if(DragBackground){
			// The background follows the mouse position stored on the previous frame, because
			// MouseCoord is only refreshed after this block.
			ObjectToDrag = GameObject.Find("ShoppingBackground");
			Vector3 newLocalPosition = ObjectToDrag.transform.localPosition;
			newLocalPosition.y = MouseCoord.y;
			ObjectToDrag.transform.localPosition = newLocalPosition;
			Vector3 newPosition = ObjectToDrag.transform.position;
			newPosition.x = MouseCoord.x;
			ObjectToDrag.transform.position = newPosition;
		}
		MouseCoord.x = Input.mousePosition.x;
		MouseCoord.y = Input.mousePosition.y;
	}
	
	public virtual void Dragging () 
	{
		print("Hit Button");
		if(Drag){
			ObjectToDrag.transform.hasChanged = true;
			TransformChanged = ObjectToDrag.transform.hasChanged;
			Vector3 newPosition = ObjectToDrag.transform.position;
			newPosition.y = MouseCoord.y;
			ObjectToDrag.transform.position = newPosition;
			newPosition = ObjectToDrag.transform.position;
			newPosition.x = MouseCoord.x;
			ObjectToDrag.transform.position = newPosition;
		}
	}
	
	public virtual void StopDragging () 
	{
		Drag = false;
		DragBackground = false;
	}
	public virtual void AttemptingDrag () 
	{
		NextClickTime = Time.time + NextClickInterval;
    	Drag = true;
    	ObjectToDrag = GameObject.Find("RemoteControlSpiderButton");
		ObjectToDrag.transform.hasChanged = false;
		TransformChanged = ObjectToDrag.transform.hasChanged;
	}
}
