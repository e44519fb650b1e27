using UnityEngine;
using UnityEngine.UI;

public class scrolllingPanelDetector : MonoBehaviour {
	public Scrollbar horizonScroll;
	public Text swipeText;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	// The hint hides once the scroll reaches 90% of the way to the right end.
	if(horizonScroll.value >= 0.9f)
	swipeText.enabled = false;
	else
	swipeText.enabled = true;
	}
}
