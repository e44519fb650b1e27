using UnityEngine;

public class scroller : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Up maps to the left drag and down to the right drag of the child ScrollLevel.
	/// </summary>
	public void UpArrowPressed()
	{
		GetComponentInChildren<ScrollLevel>().DraggedOnLeft();
	}
	
	public void DownArrowPressed()
	{
		GetComponentInChildren<ScrollLevel>().DraggedOnRight();
	}
}
