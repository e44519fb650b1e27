/*
 * Tests the ad manager and the level buttons by building small scenes, stepping frames through
 * Host, and checking the loaded level, the quit flag and the interstitial state. The constructor
 * sets the static ad fill and exit flags, and sends console output to a StringWriter so the ad
 * handlers' printed names can be searched. Lifecycle methods run only when a frame runs, so Ads
 * steps one frame before returning. Statics such as level_name, isExit and instance persist
 * between calls, so tests set them before acting.
 */
using System.IO;
using GoogleMobileAds.Common;
using UnityEngine;

public class MenuTests : Scene
{
	readonly StringWriter log = new();

	public MenuTests()
	{
		// xUnit builds a new instance for each test, so these static flags are reset before each
		// one.
		AdNetwork.fill = true;
		GoogleMobileAdsDemoScript.isExit = true;
		// Debug.Log writes to the console here, so the log collects every printed line for the
		// Contains checks.
		System.Console.SetOut(log);
	}

	static GoogleMobileAdsDemoScript Ads()
	{
		var ads = Make<GoogleMobileAdsDemoScript>("ads");
		Frame();
		return ads;
	}

	[Fact]
	public void Ad_manager_starts_kept_awake_with_an_interstitial_loaded_and_requests_banners()
	{
		var ads = Ads();
		Assert.True(GoogleMobileAdsDemoScript.instance == ads && !GoogleMobileAdsDemoScript.isExit);
		Assert.True(ads.interstitial.IsLoaded() && log.ToString().Contains("HandleInterstitialLoaded"));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		// The load happens at the end of the next Frame, which destroys every root object not
		// marked to be kept; finding "ads" afterwards checks that mark.
		Application.LoadLevel("lvl2");
		Frame();
		Assert.NotNull(GameObject.Find("ads"));
		ads.RequestBanner();
		Assert.Contains("HandleAdLoaded", log.ToString());
	}

	[Fact]
	public void ShowInterstitial_shows_a_loaded_ad_that_loads_the_next_level_or_quits_on_close()
	{
		var ads = Ads();
		var shown = ads.interstitial;
		GoogleMobileAdsDemoScript.level_name = "lvl4";
		ads.ShowInterstitial();
		Frame();
		Assert.True(Application.loadedLevelName == "lvl4" && !Host.quitAsked);
		Assert.True(!shown.IsLoaded() && ads.interstitial != shown && ads.interstitial.IsLoaded());
		GoogleMobileAdsDemoScript.isExit = true;
		ads.ShowInterstitial();
		Frame();
		Assert.True(Host.quitAsked && Application.loadedLevelName == "lvl4");
	}

	[Fact]
	public void ShowInterstitial_with_no_ad_reloads_the_level_or_goes_to_start()
	{
		Host.Reset("lvl5");
		// With no fill, every LoadAd fails with "No fill", so the interstitial is never loaded.
		AdNetwork.fill = false;
		var ads = Ads();
		Assert.Contains("No fill", log.ToString());
		var failed = ads.interstitial;
		Make("level object");
		ads.ShowInterstitial();
		Frame();
		// The level object's absence shows that lvl5 was loaded again, since a load destroys root
		// objects that are not kept.
		Assert.True(Application.loadedLevelName == "lvl5" && GameObject.Find("level object") == null && ads.interstitial != failed);
		GoogleMobileAdsDemoScript.isExit = true;
		ads.ShowInterstitial();
		Frame();
		Assert.Equal("start", Application.loadedLevelName);
	}

	// A level button named after its level, in `level`, with the ad manager and a "next" object.
	navigation_levels Button(string level, string name = "lvl5", string tag = "next")
	{
		Host.Reset(level);
		Ads();
		Make("lvl9").tag = "next";
		var button = Make<navigation_levels>(name);
		button.tag = tag;
		button.splash = new AudioClip();
		return button;
	}

	[Fact]
	public void navigation_levels_records_the_next_level_and_bounces()
	{
		var button = Button("lvl1", "lvl2", "Untagged");
		// 0.25 s is 16 frames at 1/64 s.
		Host.Run(0.25f);
		Assert.Equal("lvl9", GoogleMobileAdsDemoScript.level_name);
		Assert.True(button.transform.position.y != 0);
		button = Button("levels");
		GoogleMobileAdsDemoScript.level_name = "lvl7";
		Frame();
		Assert.Equal("lvl7", GoogleMobileAdsDemoScript.level_name);
	}

	[Fact]
	public void Back_key_shows_the_ad_before_start_or_loads_start()
	{
		Button("lvl4");
		Input.SetKey(KeyCode.Escape, true);
		Frame();
		Assert.True(GoogleMobileAdsDemoScript.level_name == "start" && Application.loadedLevelName == "start");
		Assert.False(GoogleMobileAdsDemoScript.instance.interstitial.IsLoaded());
		Make("lvl9").tag = "next";
		Make<navigation_levels>("start button");
		Frame(); // back still held: start is not loaded again
		Assert.NotNull(GameObject.Find("start button"));
		AdNetwork.fill = false;
		Button("lvl4");
		Input.SetKey(KeyCode.Escape, true);
		Frame();
		Assert.True(GoogleMobileAdsDemoScript.level_name == "lvl9" && Application.loadedLevelName == "start");
	}

	[Fact]
	public void lvl_punches_clicks_and_fades_to_its_level_with_an_ad_only_at_every_third_level()
	{
		// Each case gives the current level, the button's tag, and whether a fresh interstitial is
		// expected.
		foreach (var (level, tag, ad) in new[] { ("lvl3", "next", true), ("start", "next", true), ("lvl4", "next", false), ("lvl6", "Untagged", false) })
		{
			var button = Button(level, "lvl5", tag);
			Frame();
			var first = GoogleMobileAdsDemoScript.instance.interstitial;
			button.lvl();
			Frame();
			var sound = button.GetComponent<AudioSource>();
			Assert.True(sound.clip == button.splash && sound.isPlaying && button.transform.rotation.y != 0);
			Host.Run(0.5f);
			Assert.Equal(ad, GoogleMobileAdsDemoScript.instance.interstitial != first);
			Host.Run(0.5f);
			Assert.Equal("lvl5", Application.loadedLevelName);
		}
	}

	[Fact]
	public void start_and_home_fade_to_their_levels()
	{
		Button("levels").start();
		// 0.9 s rounds to 58 frames (0.906 s) and the next 0.2 s to 13 more (1.109 s), so the load
		// lands between the two checks.
		Host.Run(0.9f);
		Assert.Equal("levels", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("lvl5", Application.loadedLevelName);
		Button("lvl5").home();
		Host.Run(1.1f);
		Assert.Equal("start", Application.loadedLevelName);
	}
}
