// Does the engine's part for one runner level: builds the objects its scene would hold, runs
// frames, presses jump as the jump button would, and prints what happened.
using UnityEngine;
using UnityEngine.UI;

// Reset also clears any earlier scene state, and naming "lvl1" makes it the level that
// Application.loadedLevelName reports.
Host.Reset("lvl1");
var player = new GameObject("player");
var run = player.AddComponent<movment_endless>();
player.AddComponent<Rigidbody2D>();
player.AddComponent<Collider2D>();
var animator = player.AddComponent<Animator>();
var sparks = new GameObject("sparks");
// Parenting makes the sparks follow the player and be destroyed with it.
sparks.transform.parent = player.transform;
sparks.AddComponent<ParticleSystem>();
sparks.AddComponent<Renderer>();

var ground = new GameObject("ground") { tag = "ground" };
ground.transform.position = new Vector3(50, -1, 0);
// The ground's top is at y -0.5, so Physics2D lands the player's 1-unit box at y = -1 + (1 + 1) /
// 2 = 0.
ground.AddComponent<Collider2D>().size = new Vector2(120, 1);

new GameObject("coin_text").AddComponent<Text>();
var coin = new GameObject("coin");
coin.transform.position = new Vector3(5, 0, 0);
coin.AddComponent<coin_script>().burst = Host.Prefab("coin_burst");
// As a trigger, the coin raises OnTriggerEnter2D when touched, rather than stopping a fall.
coin.AddComponent<Collider2D>().isTrigger = true;

var camera = new GameObject("Main Camera") { tag = "MainCamera" };
camera.AddComponent<Camera>();
camera.AddComponent<camera_follow>();
new GameObject("ads").AddComponent<GoogleMobileAdsDemoScript>();

void Report(string when) => Debug.Log($"{when}: player at {player.transform.position}, " +
	$"{(animator.GetBool("jump") ? "in the air" : "grounded")}, coins {coin_script.coin_count}, " +
	$"camera at {camera.transform.position}, level {Application.loadedLevelName}");

// Two seconds at the default step of 1/64 s is 128 frames.
Host.Run(2);
Report("after 2 s");
// This is called between frames, as a button's click handler would be.
run.jump_player();
Host.Run(0.5f);
Report("0.5 s after the jump");
Host.Run(3);
Report("3 s later");
