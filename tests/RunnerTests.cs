/*
 * Checks the runner game's components one at a time, each on a minimal set of objects made with
 * Make, Body and Prefab. Contacts come from 2D bodies placed on triggers, and outcomes are read
 * from positions, tags, the static coin_count, PlayerPrefs and the loaded level name. Two tests
 * add an older object of the same name first, so a lookup that picks it would give different
 * positions.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class RunnerTests : Scene
{
	[Fact]
	public void movment_endless_runs_jumps_once_lands_and_keeps_an_air_jump_for_landing()
	{
		var run = Make<movment_endless>("player");
		var body = run.gameObject.AddComponent<Rigidbody2D>();
		run.gameObject.AddComponent<Collider2D>();
		var jumping = run.gameObject.AddComponent<Animator>();
		var sparks = Make<Renderer>("sparks");
		sparks.gameObject.AddComponent<ParticleSystem>();
		sparks.transform.parent = run.transform;
		// The ground's top is at y -0.5, so the player's unit box rests with its centre at y 0.
		var ground = Make<Collider2D>("ground", 50, -1);
		(ground.tag, ground.size) = ("ground", new Vector2(200, 1));

		Host.Run(1);
		Near(new Vector3(5, 0, 0), run.transform.position, 0.1f);
		Assert.False(sparks.enabled);
		run.jump_player();
		Frame();
		Assert.True(jumping.GetBool("jump") && sparks.enabled && body.velocity.y > 10 && body.velocity.x > 3);
		var x = run.transform.position.x;
		Frame();
		// In one 1/64 s frame x grows by velocity.x / 64, matching the frame step.
		Assert.Equal(x + body.velocity.x / 64, run.transform.position.x, 0.001);
		Host.Run(2.5f);
		Assert.Equal(0, run.transform.position.y, 0.01);
		Assert.False(jumping.GetBool("jump") || sparks.enabled);

		run.jump_player();
		Host.Run(0.5f);
		// A second jump half a second into the first; a second later the body falls, yet 1.5 s
		// after that it is still above y 1 with jump and sparks on.
		run.jump_player();
		Host.Run(1);
		Assert.True(body.velocity.y < 0);
		Host.Run(1.5f);
		Assert.True(run.transform.position.y > 1 && jumping.GetBool("jump") && sparks.enabled);
	}

	[Fact]
	public void camera_follow_follows_the_player_forward_only()
	{
		var player = new GameObject("player");
		var camera = Make<camera_follow>("camera");
		Frame();
		player.transform.position = new Vector3(3, 2, 0);
		Frame();
		// The camera takes the object named player's x only, with y 0 and z -1, and does not move
		// back when the player goes left.
		Near(new Vector3(3, 0, -1), camera.transform.position);
		player.transform.position = new Vector3(1, 2, 0);
		Frame();
		Near(new Vector3(3, 0, -1), camera.transform.position);
	}

	[Fact]
	public void coin_script_counts_ten_for_the_player_alone()
	{
		// coin_count is static, so each test that reads it sets its start value first.
		coin_script.coin_count = 20;
		var text = Make<Text>("coin_text");
		var coin = Make<coin_script>("coin", 2, 1);
		coin.burst = Prefab("burst", "burst");
		coin.gameObject.AddComponent<Collider2D>().isTrigger = true;
		Frame();
		Assert.Equal("20", text.text);
		// Neither body is tagged, so only its name tells the player from the rock.
		Body("rock", 2, 1);
		Frame();
		Assert.True(coin_script.coin_count == 20 && GameObject.Find("coin") != null && Count("burst") == 0);
		Body("player", 2, 1.5f);
		Frame();
		Assert.True(coin_script.coin_count == 30 && text.text == "30" && GameObject.Find("coin") == null);
		Near(new Vector3(2, 1, 0), GameObject.FindGameObjectWithTag("burst").transform.position);
	}

	[Fact]
	public void urchin_enemy_hurts_the_player_ends_the_run_and_falls_to_a_bullet()
	{
		coin_script.coin_count = 40;
		var health = Make<Slider>("Slider");
		health.value = 10;
		var urchin = Make<urchin_enemy>("urchin");
		(urchin.hurt, urchin.burst) = (Prefab("hurt", "hurt"), Prefab("burst", "burst"));
		urchin.gameObject.AddComponent<Collider2D>().isTrigger = true;
		var player = Body("player", 0.5f, 0);
		Frame();
		// One contact takes 15 from the health of 10.
		Assert.Equal(-5, health.value);
		Near(player.transform.position, GameObject.FindGameObjectWithTag("hurt").transform.position);
		player.transform.position = new Vector3(5, 0, 0);
		Frame();
		player.transform.position = Vector3.zero;
		Frame();
		// By the second contact the coin_count of 40 is stored as score and gameover is loaded.
		Assert.True(PlayerPrefs.GetInt("score") == 40 && Application.loadedLevelName == "gameover");

		urchin = Make<urchin_enemy>("urchin", 3, 3);
		urchin.burst = Prefab("burst", "burst");
		urchin.gameObject.AddComponent<Collider2D>().isTrigger = true;
		Body("shot", 3, 3).tag = "bullet";
		Frame();
		Assert.Null(GameObject.Find("urchin"));
		Near(new Vector3(3, 3, 0), GameObject.FindGameObjectWithTag("burst").transform.position);
	}

	[Fact]
	public void bullet_fire_shoots_a_bullet_that_flies_and_bursts_on_its_first_hit()
	{
		var bullet = Prefab("bullet", "bullet");
		bullet.transform.rotation = Quaternion.Euler(0, 0, 90);
		bullet.AddComponent<bullet_mechnism>().explosion_burst = Prefab("boom", "boom");
		(bullet.AddComponent<Rigidbody2D>().gravityScale, bullet.AddComponent<Collider2D>().size) = (0, new Vector2(0.2f, 0.2f));
		var gun = Make<bullet_fire>("gun", 1, 2);
		gun.bullet = bullet;
		gun.fire();
		// The copy appears 1.5 units right of the gun at 1, 2; the prefab's 90-degree turn about Z
		// points its right axis up.
		Near(new Vector3(2.5f, 2, 0), GameObject.FindGameObjectWithTag("bullet").transform.position);
		Host.Run(0.5f);
		Near(new Vector3(2.5f, 7, 0), GameObject.FindGameObjectWithTag("bullet").transform.position, 0.2f);
		Make<Collider2D>("wall", 2.5f, 9);
		Host.Run(0.5f);
		Assert.Equal(0, Count("bullet"));
		Assert.Equal(1, Count("boom"));
		// Five units in the first 0.5 s is ten a second; the wall's unit box has its bottom at 9 -
		// 0.5 = 8.5, where the single boom appears.
		Near(new Vector3(2.5f, 8.5f, 0), GameObject.FindGameObjectWithTag("boom").transform.position, 0.2f);
	}

	[Fact]
	public void create_platforms_adds_one_segment_59_units_on()
	{
		new GameObject("segment"); // an older segment of the same name
		var segment = new GameObject("segment");
		segment.transform.position = new Vector3(10, -2, 0);
		var trigger = Make<create_platforms>("trigger", 12, -2);
		trigger.transform.parent = segment.transform;
		trigger._platform = Prefab("next segment", "segment");
		trigger.gameObject.AddComponent<Collider2D>().isTrigger = true;
		var player = Body("player", 12, -2);
		Frame();
		// The new segment sits 59 past the trigger's parent at x 10, so 69; from the trigger at 12
		// it would be 71, from the older segment 59.
		Near(new Vector3(69, -2, 0), GameObject.FindGameObjectWithTag("segment").transform.position);
		player.transform.position = Vector3.zero;
		Frame();
		player.transform.position = new Vector3(12, -2, 0);
		Frame();
		// Re-entering adds no copy; the plain segments are untagged, so only prefab copies count.
		Assert.Equal(1, Count("segment"));
	}

	[Fact]
	public void destroyer_ends_the_run_for_the_player_and_removes_anything_else()
	{
		Make<destroyer>("destroyer").gameObject.AddComponent<Collider2D>().isTrigger = true;
		var segment = new GameObject("segment");
		Body("piece", 0, 0).transform.parent = segment.transform;
		Body("rock", 0, 0);
		Frame();
		// The piece's parent segment goes with it, while the destroyer itself stays.
		Assert.True(GameObject.Find("segment") == null && GameObject.Find("piece") == null && GameObject.Find("rock") == null);
		Assert.NotNull(GameObject.Find("destroyer"));
		Body("player", 0, 0);
		Frame();
		Assert.Equal("gameover", Application.loadedLevelName);
	}

	[Fact]
	public void enemy_creator_puts_an_enemy_on_one_platform_and_coins_on_others()
	{
		GameObject segment = null;
		foreach (var x in new[] { 100, 0 }) // an older segment of the same name comes first
		{
			segment = new GameObject("segment");
			for (int i = 1; i <= 3; i++)
			{
				var plat = new GameObject("plat" + i);
				plat.transform.parent = segment.transform;
				// Each platform holds one point at x + 10i, i; the creator sits on the segment
				// built last, at x 0.
				Make(i.ToString(), x + i * 10, i).transform.parent = plat.transform;
			}
		}
		var creator = segment.AddComponent<enemy_creator>();
		(creator.enemy, creator.coin) = (Prefab("enemy", "enemy"), Prefab("coin", "coin"));
		Frame();
		var enemy = GameObject.FindGameObjectWithTag("enemy").transform.position;
		Assert.Equal(1, Count("enemy"));
		Assert.Contains(enemy, new[] { 1, 2, 3 }.Select(i => new Vector3(i * 10, i, 0)));
		var coins = GameObject.FindGameObjectsWithTag("coin").Select(c => c.transform.position).ToList();
		Assert.True(coins.Count <= 2);
		// Coins avoid the enemy's platform, lie within 2 of a platform point along x, and distinct
		// heights allow one coin a platform.
		Assert.All(coins, c => Assert.True(c.y != enemy.y && System.Math.Abs(c.x - c.y * 10) <= 2 && c.z == 0));
		Assert.Equal(coins.Count, coins.Select(c => c.y).Distinct().Count());
	}

	[Fact]
	public void sample_move_pushes_by_the_keys_and_logs_a_finish_below()
	{
		var body = Make<Rigidbody2D>("ship");
		body.gravityScale = 0;
		body.gameObject.AddComponent<sample_move>();
		var log = new StringWriter();
		System.Console.SetOut(log);
		Input.SetKey(KeyCode.A, true);
		Frame();
		// One frame of A gives -20 × 1/64 = -0.3125.
		Assert.Equal(-20f / 64, body.velocity.x, 0.0001);
		Input.SetKey(KeyCode.A, false);
		Input.SetKey(KeyCode.D, true);
		Input.SetKey(KeyCode.Space, true);
		Frame();
		// D adds the opposite push, bringing x back to 0, so pushes add to the velocity rather
		// than set it.
		Assert.Equal(0, body.velocity.x, 0.0001);
		Assert.Equal(100f / 64, body.velocity.y, 0.0001);
		Input.SetKey(KeyCode.D, false);
		Input.SetKey(KeyCode.Space, false);
		var finish = Make<Collider>("finish", 0, -8);
		finish.tag = "Finish";
		// A finish 8 units below the ship logs nothing; one 4 units below logs the message.
		Frame();
		Assert.DoesNotContain("hey", log.ToString());
		finish.transform.position = new Vector3(0, -4, 0);
		Frame();
		Assert.Contains("hey", log.ToString());
	}

	[Fact]
	public void ballon_pop_rises_a_unit_a_second()
	{
		var ballon = Make<ballon_pop>("ballon", 1, 1);
		Host.Run(2);
		Near(new Vector3(1, 3, 0), ballon.transform.position);
	}

	[Fact]
	public void scalar_cart_sits_right_of_the_panel_and_leaves_a_pos_marker()
	{
		Make("Panel", 3, 5);
		var cart = Make<scalar_cart>("cart", 0, -2);
		cart.transform.position = new Vector3(0, -2, 4);
		cart.transform.localScale = new Vector3(2, 2, 2);
		Frame();
		// The cart moves to the Panel's x plus 0.7, that is 3.7, keeps its y and drops to z 0.
		Near(new Vector3(3.7f, -2, 0), cart.transform.position);
		var marker = GameObject.Find("cartpos").transform;
		Near(cart.transform.position, marker.position);
		Near(new Vector3(2, 2, 2), marker.localScale);
	}
}
