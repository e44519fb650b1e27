/*
 * Checks three scene components on the Scene base: a spinner driven by per-axis rates, a looper
 * whose prefab copies are timed, placed and removed, and a drag button that passes the mouse on to
 * a background. Time advances in 1/64 s frames or through Host.Run.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PartTests : Scene
{
	[Fact]
	public void ObjectSpin_turns_by_its_degrees_per_second()
	{
		var spin = Make<ObjectSpin>("spin");
		// The 45-degree start about Y makes the checks hold only if each rate turns the object
		// about its own axes; a local quarter turn about Z takes right to up.
		spin.transform.rotation = Quaternion.Euler(0, 45, 0);
		(spin.DegreesX, spin.DegreesY, spin.DegreesZ) = (0, 0, 90);
		Host.Run(1);
		Near(Vector3.up, spin.transform.rotation * Vector3.right);
		(spin.DegreesX, spin.DegreesY, spin.DegreesZ) = (0, 90, 0);
		Host.Run(1);
		Near(Vector3.up, spin.transform.rotation * Vector3.forward);
		(spin.DegreesX, spin.DegreesY, spin.DegreesZ) = (90, 0, 0);
		Host.Run(1);
		Near(Vector3.up, spin.transform.rotation * Vector3.up);
	}

	[Fact]
	public void PrefabLooping_bursts_copies_at_one_interval_each_removed_after_killtime()
	{
		var loop = Make<PrefabLooping>("loop", 10, 20);
		(loop.FXLoop, loop.intervalMin, loop.intervalMax, loop.positionFactor, loop.killtime) = (Prefab("fx", "fx"), 0.5f, 1, 2, 1.25f);
		Dictionary<GameObject, float> born = new(), gone = new();
		// 384 frames are 6 s, and the loop is switched off at frame 256, 4 s in, so a copy born
		// near 4 s still has its 1.25 s to disappear.
		for (int i = 0; i < 64 * 6; i++)
		{
			if (i == 64 * 4) loop.gameObject.SetActive(false);
			Frame();
			var now = GameObject.FindGameObjectsWithTag("fx");
			foreach (var g in now.Where(g => !born.ContainsKey(g)))
			{
				born[g] = Time.time;
				var d = g.transform.position - loop.transform.position;
				Assert.True(new[] { d.x, d.y, d.z }.All(v => System.Math.Abs(v) <= 2));
			}
			foreach (var g in born.Keys.Where(g => !now.Contains(g) && !gone.ContainsKey(g)).ToList())
				gone[g] = Time.time;
		}
		var times = born.Values.OrderBy(t => t).ToList();
		var gaps = times.Zip(times.Skip(1), (a, b) => b - a).ToList();
		// Equal gaps mean one interval is used throughout; the extra 1/64 allows for births
		// landing on frame boundaries.
		Assert.True(gaps.Count >= 3 && gaps.All(g => g == gaps[0]) && gaps[0] >= 0.5f && gaps[0] <= 1 + 1f / 64);
		Assert.True(times.Last() <= 4);
		Assert.Equal(born.Count, gone.Count);
		Assert.All(gone, g => Assert.Equal(1.25, g.Value - born[g.Key], 0.02));
	}

	[Fact]
	public void scrollbutton_drags_the_button_then_hands_the_drag_to_the_background()
	{
		var button = new GameObject("RemoteControlSpiderButton");
		var background = new GameObject("ShoppingBackground");
		// Nothing links the button or background to the component but their names.
		var drag = Make<scrollbutton>("scroll");
		Input.mousePosition = new Vector3(30, 40, 0);
		Frame();
		drag.AttemptingDrag();
		drag.Dragging();
		Near(new Vector3(30, 40, 0), button.transform.position);
		Host.Run(2);
		Near(Vector3.zero, background.transform.position);

		drag.AttemptingDrag();
		// The hand-over comes between 0.5 s and 1.5 s after the second AttemptingDrag; from then
		// the background follows the mouse.
		Host.Run(0.5f);
		Near(Vector3.zero, background.transform.position);
		Host.Run(1);
		Near(new Vector3(30, 40, 0), background.transform.position);
		Input.mousePosition = new Vector3(70, 80, 0);
		Host.Run(0.1f);
		Near(new Vector3(70, 80, 0), background.transform.position);

		drag.StopDragging();
		Input.mousePosition = new Vector3(5, 5, 0);
		Host.Run(0.1f);
		Near(new Vector3(70, 80, 0), background.transform.position);
		Near(new Vector3(30, 40, 0), button.transform.position);
	}
}
