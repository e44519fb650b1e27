// Stand-in for the iTween animation library (outside code, not shipped): each call adds a tween
// component that animates its target over `time` seconds of frames. Each frame's step is applied
// as a change, so several tweens on one object add up.
using UnityEngine;

public class iTween : MonoBehaviour
{
	int kind;
	float time, t;
	Vector3 amount, done;

	public static void PunchPosition(GameObject target, Vector3 amount, float time) => Add(target, 0, amount, time);
	public static void PunchRotation(GameObject target, Vector3 amount, float time) => Add(target, 1, amount, time);
	public static void PunchScale(GameObject target, Vector3 amount, float time) => Add(target, 2, amount, time);
	public static void MoveBy(GameObject target, Vector3 amount, float time) => Add(target, 3, amount, time);

	static void Add(GameObject target, int kind, Vector3 amount, float time)
	{
		var tween = target.AddComponent<iTween>();
		(tween.kind, tween.amount, tween.time) = (kind, amount, time);
	}

	// A move goes evenly to `amount`; a punch shakes by up to `amount`, dying away to where it began.
	void Update()
	{
		t = System.Math.Min(t + Time.deltaTime, time);
		float f = t / time;
		Vector3 at = amount * (kind == 3 ? f : System.MathF.Sin(f * 6 * System.MathF.PI) * (1 - f)), step = at - done;
		done = at;
		if (kind == 1) transform.Rotate(step.x, step.y, step.z);
		else if (kind == 2) transform.localScale += step;
		else transform.position += step;
		if (t >= time) Destroy(this);
	}
}
