/*
 * Drives a picture-matching level through the mouse and keyboard. The constructor builds a camera,
 * a Panel, three pictures with black outlines three units to their right, and the move component
 * with its prefabs and clips, then runs one frame. Tests feed pointer positions in pixels through
 * Point and Drag, and check scale, position, destruction, clips and spawned objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class PuzzleTests : Scene
{
	readonly move puzzle;
	/// <summary>
	/// The AudioSource shares the move component's object, so each test can check which clip it
	/// plays.
	/// </summary>
	readonly AudioSource sound;
	readonly GameObject next;

	// A puzzle level: pictures with their outlines, seen through an orthographic camera at 60
	// pixels a unit.
	public PuzzleTests()
	{
		var camera = Make<Camera>("Main Camera");
		(camera.tag, camera.transform.position) = ("MainCamera", new Vector3(0, 0, -10));
		// The Panel at x -3 puts each picture's marker at -3 + 0.7 = -2.3, where drags start and
		// where released pictures return.
		Make("Panel", -3, 0);
		foreach (var (name, y) in new[] { ("cat", 2f), ("dog", 0f), ("owl", -2f) })
		{
			var picture = Make<Collider>(name, 0, y);
			picture.tag = "Cartton";
			picture.gameObject.AddComponent<scalar_cart>();
			// A match is checked to turn this black outline white and change its 0.8 scale.
			var outline = Make<SpriteRenderer>("target_" + name, 3, y);
			(outline.tag, outline.color, outline.transform.localScale) = ("Cartton", Color.black, new Vector3(0.8f, 0.8f, 1));
		}
		puzzle = Make<move>("puzzle");
		sound = puzzle.gameObject.AddComponent<AudioSource>();
		puzzle.ballon = Prefab("ballon", "ballon");
		puzzle.ballon.AddComponent<SpriteRenderer>();
		puzzle.ballon.AddComponent<ballon_pop>();
		puzzle.effect = Prefab("effect", "effect");
		puzzle.effect1 = Prefab("burst", "burst");
		// The burst's particles sit on a child, whose start colour is checked against the clicked
		// ballon.
		Make<ParticleSystem>("sparks").transform.parent = puzzle.effect1.transform;
		(puzzle.splash, puzzle.welldone, puzzle.nextlevel) = (new AudioClip(), new AudioClip(), new AudioClip());
		next = Make("lvl2", 0, -4);
		next.tag = "next";
		Frame();
	}

	/// <summary>
	/// Screen pixels with the world origin at 400, 300 and 60 pixels a unit; Point(-2.3, 2) gives
	/// 262, 420.
	/// </summary>
	static void Point(float x, float y) => Input.mousePosition = new Vector3(400 + 60 * x, 300 + 60 * y, 0);

	// Drags from (x, y) to (toX, y) with the button held, a quarter unit a frame.
	static void Drag(float x, float toX, float y)
	{
		Input.SetMouseButton(0, true);
		// The loop stops short of toX and the button stays down: from -2.3 to 1.5 the last point
		// is -2.3 + 15 × 0.25 = 1.45, the position checked after the first drag.
		for (; x < toX; x += 0.25f)
		{
			Point(x, y);
			Frame();
		}
	}

	[Fact]
	public void Pictures_start_at_half_scale_and_outlines_keep_theirs()
	{
		Near(new Vector3(0.5f, 0.5f, 0.5f), GameObject.Find("cat").transform.localScale);
		Near(new Vector3(0.8f, 0.8f, 1), GameObject.Find("target_cat").transform.localScale);
	}

	[Fact]
	public void A_picture_dragged_onto_its_outline_matches()
	{
		var cat = GameObject.Find("cat").transform;
		var outline = GameObject.Find("target_cat");
		Drag(-2.3f, 1.5f, 2);
		Near(new Vector3(0.8f, 0.8f, 0), cat.localScale);
		Near(new Vector3(1.45f, 2, 0), cat.position, 0.1f);
		// Starting again from 1.5 ends at 2.75, near enough to the outline at x 3 for a match.
		Drag(1.5f, 3, 2);
		Host.Run(0.1f);
		Assert.Null(GameObject.Find("cat"));
		Assert.True(outline.GetComponent<SpriteRenderer>().color.Equals(Color.white) && outline.transform.localScale.x != 0.8f);
		Near(outline.transform.position, GameObject.FindGameObjectWithTag("effect").transform.position);
		Assert.True(puzzle.cnt == 1 && sound.isPlaying);
	}

	[Fact]
	public void Released_pictures_go_back_to_their_markers_two_seconds_later()
	{
		var dog = GameObject.Find("dog").transform;
		Drag(-2.3f, 3, 2); // the cat is matched and gone first
		// The dog is left at -2.3 + 9 × 0.25 = -0.05 and stays there until about two seconds after
		// release.
		Drag(-2.3f, 0, 0);
		Input.SetMouseButton(0, false);
		Frame();
		Host.Run(1.9f);
		Near(new Vector3(-0.05f, 0, 0), dog.position);
		Host.Run(0.2f);
		Near(new Vector3(-2.3f, 0, 0), dog.position);
		Near(new Vector3(0.5f, 0.5f, 0.5f), dog.localScale);
	}

	[Fact]
	public void Third_match_starts_the_celebration_once()
	{
		puzzle.cnt = 3;
		// cnt stays 3 on every later frame, yet ballons appear one at a time: four by 3.5 s, none
		// new in the next second, a fifth by 5.5 s and 24 by 36.5 s.
		Frame();
		Assert.Null(GameObject.Find("Panel"));
		Assert.True(sound.clip == puzzle.welldone && sound.isPlaying);
		Host.Run(3.5f);
		Assert.Equal(4, Count("ballon"));
		Host.Run(1);
		Assert.Equal(4, Count("ballon"));
		Near(new Vector3(0, -4, 0), next.transform.position);
		Host.Run(1);
		Assert.Equal(5, Count("ballon"));
		Host.Run(1);
		Near(new Vector3(16, -4, 0), next.transform.position);
		Host.Run(30);
		var colours = new[] { Color.cyan, Color.green, Color.yellow, Color.white };
		var ballons = GameObject.FindGameObjectsWithTag("ballon");
		Assert.Equal(24, ballons.Length);
		Assert.All(ballons, b => Assert.Contains(b.GetComponent<SpriteRenderer>().color, colours));
		Assert.Equal(puzzle.nextlevel, sound.clip);
	}

	[Fact]
	public void A_clicked_ballon_bursts_in_its_colour()
	{
		var ballon = Make<SpriteRenderer>("ballon", 2, -3);
		(ballon.tag, ballon.color) = ("ballon", Color.green);
		ballon.gameObject.AddComponent<Collider>();
		Point(2, -3);
		Input.SetMouseButton(0, true);
		Frame();
		var burst = GameObject.FindGameObjectWithTag("burst");
		Near(new Vector3(2, -3, 0), burst.transform.position);
		Assert.Equal(Color.green, burst.GetComponentInChildren<ParticleSystem>().startColor);
		Assert.True(sound.clip == puzzle.splash && sound.isPlaying && Count("ballon") == 0);
	}

	[Fact]
	public void Back_key_goes_to_the_levels()
	{
		Input.SetKey(KeyCode.Escape, true);
		Frame();
		Assert.Equal("levels", Application.loadedLevelName);
	}

	[Fact]
	public void scroller_steps_the_level_panel_a_page_at_a_time_within_its_ends()
	{
		var scroll = Make<scroller>("scroller");
		var level = Make<ScrollLevel>("panel");
		level.transform.parent = scroll.transform;
		(level.pages, level.scrollbar) = (3, level.gameObject.AddComponent<Scrollbar>());
		level.scrollbar.value = 0.5f;
		scroll.UpArrowPressed();
		// A second Up leaves the value at 0 and three Downs from 0 end at exactly 1, so it stays
		// within 0 to 1.
		Assert.Equal(0, level.scrollbar.value);
		scroll.UpArrowPressed();
		Assert.Equal(0, level.scrollbar.value);
		scroll.DownArrowPressed();
		scroll.DownArrowPressed();
		scroll.DownArrowPressed();
		Assert.Equal(1, level.scrollbar.value);
	}

	[Fact]
	public void scrolllingPanelDetector_hides_the_swipe_hint_near_the_right_end()
	{
		var detector = Make<scrolllingPanelDetector>("detector");
		(detector.horizonScroll, detector.swipeText) = (detector.gameObject.AddComponent<Scrollbar>(), detector.gameObject.AddComponent<Text>());
		detector.horizonScroll.value = 0.9f;
		Frame();
		Assert.False(detector.swipeText.enabled);
		detector.horizonScroll.value = 0.89f;
		Frame();
		Assert.True(detector.swipeText.enabled);
	}
}
