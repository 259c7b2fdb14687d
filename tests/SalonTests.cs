/*
 * Drives the kitten-care salon scene: Build wires one manager, five draggable items on a canvas,
 * and a kitten drop target that owns four hidden activity panels plus food and ribbon menus, then
 * runs a frame. Each test drags an item onto the kitten to open its panel, plays through it with
 * hover, enter and elapsed frames, and checks that the panel closes and the matching entry of the
 * static progress array is set. S6 checks that four entries do not complete the level and that the
 * ribbon's fifth does, storing levelAvailable 3.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using M = ManagerSceneKittenCare;

public class SalonTests
{
	/// <summary>
	/// Hold the objects made by one Build so the helpers and each test share them.
	/// </summary>
	GameObject cv, kit, wc, cb, wk, fm, rm, lvl, comb; M m; GameObject[] bars, st, ws, cat, cbar; AudioHandler au; LipStickScript ls;
	/// <summary>
	/// Makes a component on a new object, passes that object to Host.Prefab and returns what it
	/// gives back.
	/// </summary>
	GameObject Pf<T>(string n) where T : Component => Host.Prefab(Play.Make<T>(n).gameObject);
	void Build()
	{
		au = Play.Start(3);
		m = Play.Make<M>("Manager");
		m.Mouth = Play.Go("Mouth").transform;
		m.ribbon = Play.Go("RP").transform;
		m.ribbon.position = new Vector3(1, 2, 0);
		var f = Pf<FoodMove>("food");
		f.GetComponent<FoodMove>().particles = Pf<SelfDestruct>("fx");
		m.FooedItems = new[] { f };
		m.RibbonPrefabs = new[] { Pf<FoodMove>("r0"), Pf<FoodMove>("r1") };
		m.lvlComplete = lvl = Play.Go("lvl", null, false);
		cv = Play.Make<Canvas>("Canvas").gameObject;
		foreach (var n in new[] { "wComb", "CombB", "Walkman", "Plate", "Ribbon" }) Play.Make<DragMe>(n, cv);
		var d = Play.Make<DropMe>("Kitten");
		kit = d.gameObject;
		d.wComb = wc = Play.Go("wc", null, false);
		var wm = wc.AddComponent<WhiskerManager>();
		wm.bars = bars = Play.Gos(4, "b", wc);
		ws = Play.Gos(2, "w", wc);
		st = Play.Gos(2, "s", wc);
		// Each whisker knows its straight counterpart, which hovering must reveal.
		for (int i = 0; i < 2; i++) ws[i].AddComponent<WhiskerScript>().counterPartStraight = st[i];
		d.CombBB = cb = Play.Go("cb", null, false);
		var cm = cb.AddComponent<CombManager>();
		cm.go = cat = Play.Gos(4, "c", cb);
		cm.bars = cbar = Play.Gos(3, "cb", cb);
		comb = Play.Make<CombScript>("comb", cb).gameObject;
		d.walkman = wk = Play.Go("wk", null, false);
		ls = Play.Make<LipStickScript>("lip", wk);
		ls.upper = Play.Sprites(4);
		ls.bar = Play.Sprites(4);
		ls.upperImage = Play.Make<Image>("u", wk);
		ls.barImage = Play.Make<Image>("bi", wk);
		d.FoodMenu = fm = Play.Go("fm", null, false);
		d.RibbonMenu = rm = Play.Go("rm", null, false);
		Host.Frame();
	}
	GameObject Item(string n) => cv.transform.Find(n).gameObject;
	void Drag(string n) { Play.Drag(Item(n), kit); Host.Frame(); }
	[Fact]
	public void S1_Whiskers()
	{
		Build();
		Drag("wComb");
		Assert.True(wc.activeSelf);
		Assert.False(st[0].activeSelf);
		// Hovering each whisker for 0.1 s straightens both; the last bar shows, bar 2 is hidden
		// and the bent whisker is hidden.
		foreach (var w in ws) Play.Hover(w, 0.1f);
		Assert.True(st.All(s => s.activeSelf) && bars[3].activeSelf && !bars[2].activeSelf && !ws[1].activeSelf);
		Assert.True(M.progress[0]);
		Play.Frames(1.5f);
		// The panel closes on its own within 1.5 s.
		Assert.False(wc.activeSelf);
		Drag("wComb");
		Assert.True(wc.activeSelf);
		// Dragging a different item closes a panel that is open.
		Play.Drag(Item("Plate"));
		Host.Frame();
		Assert.False(wc.activeSelf);
	}
	[Fact]
	public void S2_Food()
	{
		Build();
		Drag("Plate");
		Assert.True(fm.activeSelf);
		// A negative index spawns no food and leaves progress unset.
		m.SetIndexFood(-1);
		Host.Frame();
		Assert.False(M.progress[1] || GameObject.Find("food(Clone)"));
		m.SetIndexFood(0);
		Play.Frames(0.7f);
		var f = GameObject.Find("food(Clone)");
		// The food clone reaches the mouth within 0.7 s.
		Assert.Equal(m.Mouth.position, f.transform.position);
		Play.Frames(0.2f);
		var p = GameObject.Find("fx(Clone)");
		// By 0.9 s the food is gone and its effect sits at the mouth; the effect itself is gone 2
		// s later.
		Assert.False(f);
		Assert.Equal(m.Mouth.position, p.transform.position);
		Play.Frames(2);
		Assert.False(p);
		Assert.True(M.progress[1]);
	}
	[Fact]
	public void S3_Lipstick()
	{
		Build();
		Drag("Walkman");
		Assert.True(wk.activeSelf);
		Play.Enter(ls.gameObject);
		// Entering starts the timed frames: upper[1] by 0.5 s, bar[2] by 1.5 s, upper[3] by 3.1 s,
		// and the panel is closed by 4.7 s.
		Play.Frames(0.5f);
		Assert.Equal(ls.upper[1], ls.upperImage.sprite);
		Play.Frames(1);
		Assert.Equal(ls.bar[2], ls.barImage.sprite);
		Play.Frames(1.6f);
		Assert.Equal(ls.upper[3], ls.upperImage.sprite);
		Assert.True(wk.activeSelf);
		Play.Frames(1.6f);
		Assert.False(wk.activeSelf);
		Assert.True(M.progress[2]);
	}
	[Fact]
	public void S4_Comb()
	{
		Build();
		Drag("CombB");
		Assert.True(cb.activeSelf && cat[0].activeSelf);
		Play.Drag(Item("Plate")); Host.Frame();
		Assert.False(cb.activeSelf || M.progress[3]);
		Drag("CombB");
		Play.Hover(comb, 0.5f);
		// Hovering alone neither plays audio nor counts; combing starts only after an enter.
		Assert.False(au.audio.isPlaying || M.progress[3]);
		Play.Enter(comb);
		Play.Frames(2);
		// Each stage shows the next cat image and bar while audio plays.
		Assert.True(cat[1].activeSelf && cbar[0].activeSelf && au.audio.isPlaying);
		Play.Frames(1.5f);
		Assert.True(cat[2].activeSelf && cbar[1].activeSelf);
		Play.Frames(0.6f);
		Assert.True(cat[3].activeSelf && cbar[2].activeSelf);
		Play.Frames(0.2f); Play.Exit(comb); Play.Frames(0.8f);
		Assert.True(M.progress[3]);
		Play.Frames(1.5f);
		Assert.False(cb.activeSelf);
	}
	[Fact]
	public void S5_Ribbon()
	{
		Build();
		Drag("Ribbon");
		Assert.True(rm.activeSelf);
		m.Ribbon(0);
		Host.Frame();
		var a = GameObject.Find("r0(Clone)");
		m.Ribbon(1);
		Play.Frames(1);
		// A second ribbon hides the first and is placed at the ribbon point.
		Assert.False(a.activeSelf);
		Assert.Equal(m.ribbon.position, GameObject.Find("r1(Clone)").transform.position);
		Assert.True(M.progress[4]);
	}
	[Fact]
	public void S6_Complete()
	{
		Build();
		for (int i = 0; i < 4; i++) M.progress[i] = true;
		Host.Frame();
		// Four entries plus a frame do not complete the level.
		Assert.False(lvl.activeSelf);
		m.Ribbon(0);
		Host.Frame();
		Assert.True(lvl.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("levelAvailable"));
	}
}
