// Stand-in for the AutoFade screen fader (outside code, not shipped): waits out the fade-out,
// loads the level, waits out the fade-in and goes. Drawing the colour is the renderer's part.
using System.Collections;
using UnityEngine;

public class AutoFade : MonoBehaviour
{
	public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color)
	{
		var fade = new GameObject("AutoFade").AddComponent<AutoFade>();
		DontDestroyOnLoad(fade.gameObject);
		fade.StartCoroutine(fade.Fade(level, fadeOutTime, fadeInTime));
	}

	IEnumerator Fade(string level, float fadeOutTime, float fadeInTime)
	{
		yield return new WaitForSeconds(fadeOutTime);
		Application.LoadLevel(level);
		yield return new WaitForSeconds(fadeInTime);
		Destroy(gameObject);
	}
}
