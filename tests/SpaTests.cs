/*
 * Tests the spa scene, in which six draggable items, each a ShowerScript with an id, must be used
 * on the kitten in turn, tracked by the static current item id. Spa builds the kitten drop zone,
 * three rub or hover popups and the six items. The helpers Rub, Shower and Drops each perform one
 * step, while At jumps the current id. Each test follows the id and SpaManager.progress through
 * one step, and P6 chains every step up to level completion.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpaTests
{
	/// <summary>
	/// Index 0 is unused so each item's index matches its myID, 1 to 6.
	/// </summary>
	GameObject[] I = new GameObject[7];
	/// <summary>
	/// Popup areas for soap, shampoo and towel, filled by Pop; Spa then turns the towel area into a
	/// hover-time popup.
	/// </summary>
	HoverAndRubbing[] h = new HoverAndRubbing[3];
	DropZoneSPA z; GameObject K, P, L;
	static GameObject G(string n, GameObject p = null, bool a = false) => Play.Go(n, p, a);
	static int Id => ShowerScript.currentActveItemID;
	static bool[] Pr => SpaManager.progress;
	// myID: 1 Soap, 2 Shampoo, 3 P, 4 Towel, 5 Cucumber, 6 Shower; popups' activeNext: the shower
	void Spa()
	{
		Play.Start();
		var c = Play.Make<Canvas>("C").gameObject;
		Play.Make<SpaManager>("M").lvlComplete = L = G("L");
		z = Play.Make<DropZoneSPA>("Kitten", c); K = z.gameObject;
		z.cucumber = Play.Gos(2, "cu", K, false);
		z.foamAnimation = G("fa"); z.soapFoam = G("sf"); z.shampooFoam = G("hf"); z.faceDrop = G("fd"); z.rubbingTowel = G("rt");
		z.stainFace = G("sF", K, true); z.stainHair = G("sH", K, true);
		z.popUpSoap = Pop(0, 3, z.soapFoam); z.popUpShampoo = Pop(1, 3, z.shampooFoam); z.popUpTowel = Pop(2, 1, null);
		var t = h[2]; t.mytype = HoverAndRubbing.PopUpType.hoverTime; t.goSetActive = z.faceDrop; t.goSetDeActive = G("dh", null, true); t.rubbingTowerl = G("rT");
		P = G("ptr");
		var n = new[] { "", "Soap", "Shampoo", "P", "Towel", "Cucumber", "Shower" };
		for (int i = 1; i < 7; i++)
		{
			var g = I[i] = G(n[i], c, true);
			g.transform.position = new Vector3(i, -4, 0);
			g.AddComponent<Image>(); g.AddComponent<CanvasGroup>(); g.AddComponent<iTweenAnimation>();
			var s = g.AddComponent<ShowerScript>(); s.myID = i; s.spray = G("sp", g); s.aPointer = P; s.pPosition = Vector3.one;
		}
		Host.Frame();
	}
	/// <summary>
	/// Builds popup k whose area needs it passes; finishing it moves the current id to 6, the
	/// shower, and shows f.
	/// </summary>
	GameObject Pop(int k, int it, GameObject f)
	{
		var p = G("pop" + k); var r = h[k] = Play.Make<HoverAndRubbing>("area", p);
		r.iterations = it; r.activeNext = 6; r.finalGO = f; r.bars = r.gameObject.AddComponent<Image>(); r.sprtsBar = Play.Sprites(3);
		return p;
	}
	void Rub(int k)
	{
		// Opens popup k by dropping item k+1 on the kitten, then drags over and out of its area
		// three times, matching the iteration count of 3 given to soap and shampoo.
		var g = I[k + 1]; var a = h[k].gameObject;
		Play.Drag(g, K); Host.Frame();
		for (int i = 0; i < 3; i++) { Play.Drag(g, a); Play.Exit(a); }
		Host.Frame();
	}
	/// <summary>
	/// Holds the shower on the kitten for 2.1 s before leaving.
	/// </summary>
	void Shower() { Play.Drag(I[6], K); Play.Frames(2.1f); Play.Exit(K); Host.Frame(); }
	/// <summary>
	/// Drops item 3 on the kitten, then holds it over the towel area for t seconds.
	/// </summary>
	void Drops(float t) { var a = h[2].gameObject; Play.Drag(I[3], K); Host.Frame(); Play.Drag(I[3], a); Play.Frames(t); Play.Exit(a); Host.Frame(); }
	/// <summary>
	/// Sets the current item directly, skipping the earlier steps.
	/// </summary>
	void At(int i) { ShowerScript.currentActveItemID = i; Host.Frame(); }

	[Fact]
	public void P1_Items()
	{
		Spa();
		// Only the current item, id 1 at start, is white and animated.
		Assert.Equal(Color.white, I[1].GetComponent<Image>().color);
		Assert.NotEqual(Color.white, I[2].GetComponent<Image>().color);
		Assert.NotNull(I[1].GetComponent<iTween>()); Assert.Null(I[2].GetComponent<iTween>());
		// Dropping an item out of turn opens nothing.
		Play.Drag(I[2], K); Assert.False(z.popUpShampoo.activeSelf);
		Input.mousePosition = new Vector3(360, 640);
		var s = I[1].GetComponent<ShowerScript>(); s.OnBeginDrag(null); s.OnDrag(null);
		// While dragging with null event data, the item follows the mouse, which maps to the world
		// origin here, and the pointer goes to pPosition.
		Assert.True(s.spray.activeSelf && P.activeSelf); Assert.Equal(Vector3.one, P.transform.position); Assert.Equal(Vector3.zero, I[1].transform.position);
		s.OnEndDrag(null); Assert.False(s.spray.activeSelf || P.activeSelf);
		// A released item returns to its start (1, -4) within 1 s.
		Play.Frames(1); Assert.True((I[1].transform.position - new Vector3(1, -4, 0)).magnitude < .01f);
	}
	[Fact]
	public void P2_Soap()
	{
		Spa(); Rub(0);
		// Three rubs finish the soap popup and hand the turn to the shower, id 6.
		Assert.True(z.soapFoam.activeSelf && !z.popUpSoap.activeSelf); Assert.Equal(6, Id);
		Shower();
		// Showering clears the foam and face stain, records progress[0] and moves on to id 2.
		Assert.True(Pr[0]); Assert.False(z.soapFoam.activeSelf || z.stainFace.activeSelf); Assert.Equal(2, Id);
	}
	[Fact]
	public void P3_Shampoo()
	{
		Spa(); At(2); Rub(1); Assert.True(z.shampooFoam.activeSelf);
		Shower(); Assert.True(Pr[1]); Assert.False(z.shampooFoam.activeSelf || z.stainHair.activeSelf); Assert.Equal(3, Id);
	}
	[Fact]
	public void P4_DropsTowel()
	{
		// Hovering 1 s is short of the hover time; 2.1 s shows the face drop and moves on to the
		// towel, id 4.
		Spa(); At(3); Drops(1); Assert.False(z.faceDrop.activeSelf);
		Drops(2.1f); Assert.True(z.faceDrop.activeSelf); Assert.Equal(4, Id);
		Play.Drag(I[4], K); Assert.True(z.rubbingTowel.activeSelf);
		// The towel removes the face drop within 2.1 s, sets progress 2 and 3 and moves on to the
		// cucumbers, id 5.
		Play.Frames(2.1f); Assert.True(!z.faceDrop && Pr[2] && Pr[3]); Assert.Equal(5, Id);
	}
	[Fact]
	public void P5_Cucumbers()
	{
		Spa(); At(5); Play.Drag(I[5], K); Assert.True(z.cucumber[0].activeSelf && !Pr[4]);
		// Each cucumber drop shows one more slice, and progress[4] needs both.
		Play.Drag(I[5], K); Assert.True(z.cucumber[1].activeSelf && Pr[4]);
	}
	[Fact]
	public void P6_Complete()
	{
		Spa(); Rub(0); Shower(); Rub(1); Shower(); Drops(2.1f);
		// Here the towel is held over its popup area instead of the kitten; after leaving the
		// area, the face drop and the popup both close.
		var a = h[2].gameObject; Play.Drag(I[4], a); Play.Frames(2.5f); Play.Exit(a); Play.Frames(0.6f);
		Assert.False(z.faceDrop.activeSelf || z.popUpTowel.activeSelf);
		Play.Drag(I[5], K); Play.Drag(I[5], K); Host.Frame();
		// Finishing the spa sets levelAvailable to 1.
		Assert.True(L.activeSelf); Assert.Equal(1, PlayerPrefs.GetInt("levelAvailable"));
	}
	[Fact]
	public void L1_DressUp()
	{
		Play.Start(7);
		var c = Play.Make<Canvas>("C").gameObject;
		var f = Play.Make<LevelFiveManager>("M"); var m = Play.Make<LevelFiveSecondManager>("M2");
		f.Menus = Play.Gos(3, "menu"); f.nails = Play.Gos(2, "nail"); f.sShoes = f.sScarf = f.sGlasses = Play.Sprites(2);
		Transform T(string n) => Play.Make<Image>(n).transform;
		f.iShoes = T("iS"); f.iScarf = T("iC"); f.iGlasses = T("iG");
		f.starEffect = Host.Prefab(G("star", null, true)); f.lvlComplete = G("L"); m.levelComplete = G("L2");
		var d = Play.Make<DropMe>("Kitten", c); d.lfm = f;
		var p = G("ptr");
		var it = new[] { "Shoes", "Scarf", "Glass" }.Select(n => { var x = Play.Make<DragMe>(n, c); x.aPointer = p; return x.gameObject; }).ToArray();
		Host.Frame();
		// No menu is open before any drop.
		Assert.DoesNotContain(f.Menus, x => x.activeSelf);
		for (int i = 0; i < 3; i++)
		{
			Play.Drag(it[i], d.gameObject);
			// Dropping the i-th item opens menu i alone.
			Assert.Equal(i, System.Array.FindIndex(f.Menus, x => x.activeSelf));
		}
		f.fSetShoes(1); f.fSetScarf(0); f.fSetGlasses(1);
		// Choosing a sprite updates its image and spawns a star effect.
		Assert.Equal(f.sShoes[1], f.iShoes.GetComponent<Image>().sprite); Assert.NotNull(GameObject.Find("star(Clone)"));
		// After a frame the pointer is hidden and no drag icon remains.
		Host.Frame(); Assert.False(p.activeSelf || GameObject.Find("icon"));
		// Both level managers show completion and levelAvailable becomes 2.
		Assert.True(f.lvlComplete.activeSelf && m.levelComplete.activeSelf); Assert.Equal(2, PlayerPrefs.GetInt("levelAvailable"));
		// Selecting a nail shows only that nail.
		f.fNailSelect(1); Assert.True(f.nails[1].activeSelf && !f.nails[0].activeSelf);
	}
}
