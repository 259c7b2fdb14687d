/*
 * Builds the kitten-care scene in the constructor, so xUnit gives each fact a fresh one. The facts
 * play the diaper, toy, cream and milk tasks, checking ManagerScript.progress slots 0 to 3 and the
 * lvlComplete object. The drop target spawns the diaper and cream prefabs, and the helpers find
 * their clones by name. The static flags are cleared first because statics outlive each scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;
public class KittenCareTests
{
	ManagerScript m; KittenAnimation k; Animator ka, ap, af; GameObject kit, drop, menu, done, fc, mix, pack, m2;
	public KittenCareTests()
	{
		Start(5);
		ManagerScript.whilePopUp = MilkPack.isFilled = false;
		m = Make<ManagerScript>("Manager");
		m.toyMenu = menu = Go("ToyMenu", null, false);
		m.lvlComplete = done = Go("lvlComplete", null, false);
		m.text2D = Sprites(3);
		kit = Go("Kitten");
		ka = kit.AddComponent<Animator>();
		kit.AddComponent<BoxCollider2D>().size = new Vector2(20, 20);
		k = kit.AddComponent<KittenAnimation>();
		k.feedShow = Go("feed", kit);
		Make<SpriteRenderer>("Toy", kit);
		drop = Go("K1 Drop On Me", kit);
		var d = drop.AddComponent<DropMe>();
		d.idSelf = kit.transform;
		d.ToyMenu = menu;
		d.diaper = Host.Prefab(Go("Diaper"));
		d.diaper.AddComponent<DiaperScript>();
		foreach (var n in new[] { "TL", "TR", "BL", "BR" })
			Make<BoxCollider2D>("diaper" + n, d.diaper).transform.localPosition = new Vector3(n[1] == 'L' ? -1 : 1, n[0] == 'B' ? -1 : 1);
		d.cream = Host.Prefab(Go("Cream"));
		var pc = d.cream.AddComponent<PopUpCream>();
		pc.bars = new GameObject[0];
		pc.kit = Make<Animator>("K1", d.cream);
		var cv = Make<Canvas>("Canvas", d.cream).gameObject;
		for (int i = 0; i < 3; i++) Make<Stain>("s" + i, cv).gameObject.AddComponent<Image>();
		d.DragableFeeder = fc = Go("FeederCanvas", null, false);
		m2 = Make<DragMe>("MilkPack2", fc).gameObject;
		var mp = Make<MilkPack>("MilkPack");
		pack = mp.gameObject;
		mp.animPack = ap = pack.AddComponent<Animator>();
		mp.animFed = af = Make<Animator>("Feeder");
		mp.fddr = af.gameObject.AddComponent<FeederAnimations>();
		mix = Go("fFullMix", af.gameObject, false);
		mp.fdCanvas = fc;
		Host.Frame();
	}
	/// <summary>
	/// Makes a fresh draggable with the given name and drops it on the kitten's drop target.
	/// </summary>
	void To(string n) => Drag(Make<DragMe>(n).gameObject, drop);
	GameObject Diaper()
	{
		To("Diaper");
		var c = GameObject.Find("Diaper(Clone)");
		// The diaper clone must appear at (0, 0, -8) and keep the kitten as its iD.
		Assert.Equal(new Vector3(0, 0, -8), c.transform.position);
		Assert.Equal(kit.transform, c.GetComponent<DiaperScript>().iD);
		foreach (var p in new[] { (-1, 1), (1, 1), (-1, -1), (1, -1) })
		{
			// Clicks the four corners in TL, TR, BL, BR order, 128 pixels to each side of (360,
			// 640), with 0.6 seconds between clicks.
			Input.mousePosition = new Vector3(360 + 128 * p.Item1, 640 + 128 * p.Item2);
			Input.buttonsDown.Add("Fire1");
			Frames(0.6f);
		}
		return c;
	}
	void Toy() { To("ToyBasket"); Assert.True(menu.activeSelf); m.ToyDisplay(1); }
	GameObject Cream()
	{
		To("Cream");
		var c = GameObject.Find("Cream(Clone)");
		Host.Frame();
		Assert.False(drop.activeSelf);
		for (int i = 0; i < 3; i++)
		{
			var s = c.transform.Find("Canvas/s" + i).gameObject;
			// Each stain is expected to fade within 0.5 seconds of hover and to be destroyed 1.1
			// seconds after enter; a destroyed object reads false.
			Enter(s);
			Frames(0.5f);
			Assert.True(s.GetComponent<Image>().canvasRenderer.GetAlpha() < 1);
			Frames(0.6f);
			Exit(s);
			Assert.False(s);
		}
		return c;
	}
	void Milk()
	{
		// Checks the pack's and the feeder's animation states together after t more seconds.
		void At(float t, string s) { Frames(t); Assert.Equal(s, ap.state + " " + af.state); }
		Enter(pack);
		At(0, "Milk CapMovement");
		At(1.5f, "milk2 CapMovement");
		At(1, "milk2 CapMovementReverse");
		// Filling starts 4.3 seconds after the pack is entered, but the full mix shows only on
		// exit 0.2 seconds later, together with the feeder canvas.
		At(1.8f, "milk2 Filling");
		Assert.False(mix.activeSelf);
		Frames(0.2f);
		Exit(pack);
		Assert.True(mix.activeSelf && fc.activeSelf);
		Drag(m2, drop);
	}
	[Fact]
	public void K1_Diaper()
	{
		var c = Diaper();
		foreach (var n in new[] { "TL", "TR", "BL", "BR" })
		{
			var t = c.transform.Find("diaper" + n);
			// Each clicked corner must be flipped to 170–180 degrees about y, with its collider
			// off.
			Assert.InRange(t.localEulerAngles.y, 170, 180);
			Assert.False(t.GetComponent<BoxCollider2D>().enabled);
		}
		Host.Frame();
		Assert.True(ManagerScript.progress[0]);
		Assert.Equal("K1 C", ka.state);
		Assert.False(c.activeSelf);
	}
	[Fact]
	public void K2_Toy()
	{
		Toy();
		Assert.Equal(m.text2D[1], kit.transform.Find("Toy").GetComponent<SpriteRenderer>().sprite);
		Assert.True(ManagerScript.progress[1]);
	}
	[Fact]
	public void K3_Cream()
	{
		var c = Cream();
		Assert.Equal(Camera.main, c.transform.Find("Canvas").GetComponent<Canvas>().worldCamera);
		var p = c.GetComponent<PopUpCream>();
		Assert.Equal(kit.transform, p.iD);
		Assert.Equal("K1 C", p.kit.state);
		// The cream task fills progress slot 3, not 2; slot 2 belongs to milk.
		Assert.True(ManagerScript.progress[3]);
		Assert.False(c.activeSelf);
		Assert.True(drop.activeSelf);
	}
	[Fact]
	public void K4_Milk()
	{
		Milk();
		Assert.True(k.feedShow.activeSelf && ManagerScript.progress[2]);
		Frames(0.24f);
		// The feeder canvas closes within 0.24 seconds, and the feed shown on the kitten is gone 3
		// seconds later. Entering the pack again restarts "Milk".
		Assert.False(fc.activeSelf);
		Frames(3);
		Assert.False(k.feedShow.activeSelf);
		Enter(pack);
		Assert.Equal("Milk", ap.state);
	}
	[Fact]
	public void K5_Kitten()
	{
		kit.SendMessage("OnMouseEnter");
		// Hover scales the kitten to 1.5 and exit restores 1, but while whilePopUp is set, hover
		// leaves the scale alone.
		Assert.Equal(1.5f, kit.transform.localScale.x);
		kit.SendMessage("OnMouseExit");
		Assert.Equal(1f, kit.transform.localScale.x);
		ManagerScript.whilePopUp = true;
		kit.SendMessage("OnMouseEnter");
		Assert.Equal(1f, kit.transform.localScale.x);
		// Setting DP moves the kitten to "K1 C" within a frame, and it returns to "K1" by 30.1
		// seconds.
		k.DP = true;
		Host.Frame();
		Assert.Equal("K1 C", ka.state);
		Frames(30.1f);
		Assert.Equal("K1", ka.state);
	}
	[Fact]
	public void K6_Complete()
	{
		// After three tasks the level is still open; the milk task completes it.
		Diaper(); Toy(); Cream(); Host.Frame();
		Assert.False(done.activeSelf);
		Milk(); Host.Frame();
		Assert.True(done.activeSelf);
	}
}
