/*
 * Checks the menu scene: the splash and interstitial on start, level loading, locks that lift by
 * progress or by purchase, purchases through the Unibill stub, the level-complete popup, and
 * AudioHandler playback and effects. Each fact starts a fresh engine. Results are read from
 * PlayerPrefs, from the text captured by Play.Log and from Application.loadedLevel.
 */
using System;
using System.Reflection;
using UnityEngine;
using Unibill;
using Xunit;

public class MenuTests
{
	static MenuScript Menu(GameObject splash)
	{
		var m = Play.Make<MenuScript>("Menu");
		m.splsh = splash;
		return m;
	}

	[Fact]
	public void M1_MenuStart()
	{
		Play.Start();
		// With hm cleared and no ad setting, the first frame keeps the splash and logs an
		// interstitial being cached and shown. With isAds at 100, nothing about interstitials is
		// logged and the splash is hidden.
		MenuScript.hm = false;
		var splash = Play.Go("Splash");
		Menu(splash);
		string log = Play.Log(() => Host.Frame());
		Assert.True(splash.activeSelf);
		Assert.Contains("interstitial cached", log);
		Assert.Contains("interstitial shown", log);
		Play.Start();
		PlayerPrefs.SetInt("isAds", 100);
		splash = Play.Go("Splash");
		Menu(splash);
		Assert.DoesNotContain("interstitial", Play.Log(() => Host.Frame()));
		Assert.False(splash.activeSelf);
	}

	[Fact]
	public void M2_LevelSelect()
	{
		Play.Start();
		var m = Menu(Play.Go("Splash"));
		Host.Frame();
		// Loading logs the level at once, but the level changes on the next frame, when the menu
		// object is destroyed and the large activity indicator is set.
		Assert.Contains("Level Loaded: 3", Play.Log(() => m.LoadLevelNumber(3)));
		Host.Frame();
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(m == null);
		Assert.Equal(AndroidActivityIndicatorStyle.Large, Handheld.activityIndicator);
	}

	static LockedLevels Lock(LockedLevels.UnlockType type, int level)
	{
		var l = Play.Make<LockedLevels>("Lock");
		l.myType = type;
		l.levelNumber = level;
		return l;
	}

	[Fact]
	public void M3_LockedLevels()
	{
		Play.Start();
		var progress = Lock(LockedLevels.UnlockType.Progress, 2);
		var paid = Lock(LockedLevels.UnlockType.Paid, 2);
		PlayerPrefs.SetInt("levelAvailable", 1);
		Play.Frames(0.1f);
		// A stored levelAvailable of 1 keeps both locks on level 2. A value of 2 lifts only the
		// progress lock, and isFull 100 lifts the paid one.
		Assert.True(progress && paid);
		PlayerPrefs.SetInt("levelAvailable", 2);
		Host.Frame();
		Assert.True(!progress && paid);
		PlayerPrefs.SetInt("isFull", 100);
		Host.Frame();
		Assert.False(paid);
	}

	[Fact]
	public void M4_Purchases()
	{
		Play.Start();
		var shop = Play.Make<InAppPurchases>("Shop");
		var paid = Lock(LockedLevels.UnlockType.Paid, 5);
		Host.Frame();
		// The stub only logs the request, so no setting changes and the paid lock stays.
		Assert.Contains("not paid", Play.Log(() => shop.InitiateInApp(1)));
		Play.Frames(0.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("isAds"));
		Assert.True(paid);
		// Only this test code completes a purchase, as the store would.
		var complete = (Action<PurchasableItem>)typeof(Unibiller).GetField("onPurchaseComplete", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		// Completing item 0 sets isAds to 100 but leaves the paid lock; item 1 sets isFull to 100
		// and lifts it.
		complete(Unibiller.AllPurchasableItems[0]);
		Host.Frame();
		Assert.Equal(100, PlayerPrefs.GetInt("isAds"));
		Assert.True(paid);
		complete(Unibiller.AllPurchasableItems[1]);
		Host.Frame();
		Assert.Equal(100, PlayerPrefs.GetInt("isFull"));
		Assert.False(paid);
	}

	[Fact]
	public void M5_LevelComplete()
	{
		var audio = Play.Start(4);
		var popup = Play.Make<SpriteRenderer>("Complete");
		popup.enabled = false;
		popup.gameObject.AddComponent<LevelCompletePopUp>();
		Play.Frames(2.5f);
		// Clip 13 is playing by 2.5 seconds, and the popup turns on between 2.5 and 2.6. By 5.1
		// the game is back at level 0 with the small activity indicator.
		Assert.Equal(audio.clips[13], audio.audio.clip);
		Assert.False(popup.enabled);
		Play.Frames(0.1f);
		Assert.True(popup.enabled);
		Play.Frames(2.5f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(AndroidActivityIndicatorStyle.Small, Handheld.activityIndicator);
	}

	[Fact]
	public void M6_Audio()
	{
		var audio = Play.Start();
		audio.transform.position = new Vector3(1, 2, 0);
		Host.Frame();
		audio.PlayerA(3, true);
		Assert.True(audio.audio.isPlaying && audio.audio.loop && audio.audio.clip == audio.clips[3]);
		audio.PlayerA(4);
		Assert.False(audio.audio.loop);
		audio.StopA();
		Assert.False(audio.audio.isPlaying);
		// With a position, the effect spawns there (x 5). Without one, it spawns at the handler's
		// own position (y 2).
		audio.AnimateA(1, new Vector3(5, 0, 0));
		audio.AnimateA(2);
		Assert.Equal(5, GameObject.Find("effect1(Clone)").transform.position.x);
		Assert.Equal(2, GameObject.Find("effect2(Clone)").transform.position.y);
	}
}
