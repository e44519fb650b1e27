using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level panel's scroller: steps its horizontal Scrollbar one page toward either end.
/// </summary>
public class ScrollLevel : MonoBehaviour {
	public Scrollbar scrollbar;
	public int pages = 2;

	public void DraggedOnLeft () {
		scrollbar.value -= 1f / (pages - 1);
	}

	public void DraggedOnRight () {
		scrollbar.value += 1f / (pages - 1);
	}
}
