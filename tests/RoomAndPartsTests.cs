/*
 * Exercises the room-decorating scene and a set of small scene components by building their
 * objects in code, advancing frames with the Play and Host helpers, then asserting on transforms,
 * sprites, colours and shared static progress. Room wires one RoomManager and one PopUpManager
 * with every field the decorating and drawing-board tests touch. It then runs one frame so their
 * start-up code has run before any assertion. Each test begins from Play.Start, and the tests
 * after R2 each drive one component through mouse input, drag events or elapsed time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class RoomAndPartsTests
{
	static Image Im(string n, GameObject p = null) => Play.Make<Image>(n, p);
	static Vector3 V(float x, float y, float z = 0) => new Vector3(x, y, z);
	/// <summary>
	/// Compares by the length of the difference against 1e-3, because positions come from float
	/// arithmetic; the failure message shows the actual vector.
	/// </summary>
	static void N(Vector3 e, Vector3 a) => Assert.True((e - a).magnitude < 1e-3, "" + a);
	static (RoomManager, PopUpManager) Room()
	{
		Play.Start();
		var r = Play.Make<RoomManager>("Room");
		r.Menu = Play.Gos(3, "M"); r.lvlComplete = Play.Go("Done", null, false);
		r.curtains = Im("c").transform; r.carpet = Im("p").transform; r.wall = Im("w").transform; r.hanging = Im("h").transform;
		// Only the right lamp cover is moved, to x 3, so R1 can tell the two particle effects
		// apart by their x.
		r.LampCoverLeft = Im("l").transform; r.LampCOverRight = Im("r").transform; r.LampCOverRight.position = V(3, 0);
		r.particleEE = Host.Prefab(new GameObject("pe") { tag = "P" });
		var p = Play.Make<PopUpManager>("PopUps");
		p.BoardCanvas = Play.Go("Board", null, false); p.kittenBoardButtons = Play.Go("KB");
		p.DrawingBoards = new[] { Im("b0", p.BoardCanvas).transform, Im("b1", p.BoardCanvas).transform };
		// Each board gets disabled child images with exactly the names the drawing-board code
		// looks up, so R2 can check that they are switched on.
		foreach (var b in p.DrawingBoards) foreach (var n in "WB silhoutes splatter animal frame".Split()) Im(n, b.gameObject).enabled = false;
		// The second colour has zero alpha; R2 expects it to be applied with alpha 1.
		p.color = new[] { Color.white, new Color(0, 0, 1, 0) };
		p.sSplatter = Play.Sprites(2, "sp"); p.sAnimal = Play.Sprites(2, "an"); p.sSilhoutte = Play.Sprites(2, "si"); p.sFrames = Play.Sprites(2, "fr");
		p.iFrame = Im("i"); p.iAnimal = Im("i"); p.iSilhoutte = Im("i"); p.iBoard = Im("i"); p.iSplatter = Im("i"); p.iArtBoard = Im("i");
		Host.Frame();
		return (r, p);
	}
	/// <summary>
	/// Calls the five room setters once each; R1 expects these to count as five progress entries,
	/// and R2 relies on them before saving.
	/// </summary>
	static void Decorate(RoomManager r, Sprite s) { r.SetCurtain(s); r.SetCarpet(s); r.SetWall(s); r.SetHanging(s); r.SetSprite(s); }
	[Fact] public void R1_Decorate()
	{
		var (r, _) = Room();
		Assert.True(r.Menu[0].activeSelf && !r.Menu[1].activeSelf);
		// Switching category leaves only the chosen menu active, here index 2.
		r.ActiveManagerCat(2);
		Assert.Equal(new[] { false, false, true }, r.Menu.Select(m => m.activeSelf));
		var s = Play.Sprite(); Decorate(r, s);
		// Both lamp covers must also end up with the sprite, from one of the five setter calls.
		foreach (var t in new[] { r.curtains, r.carpet, r.wall, r.hanging, r.LampCoverLeft, r.LampCOverRight }) Assert.Same(s, t.GetComponent<Image>().sprite);
		// Two particle objects tagged P are expected, one at each lamp cover's x, 0 and 3.
		Assert.Equal(new[] { 0f, 3f }, GameObject.FindGameObjectsWithTag("P").Select(g => g.transform.position.x).OrderBy(x => x));
		Assert.Equal(5, RoomManager.progress.Count(b => b));
	}
	[Fact] public void R2_DrawingBoard()
	{
		var (r, p) = Room();
		// Opening board 1 shows the board canvas, hides the kitten board buttons and starts every
		// part at sprite index 0.
		p.fIndexBoard(1);
		var b = p.DrawingBoards[1];
		Image I(string n) => b.Find(n).GetComponent<Image>();
		// Child names and sprite arrays cross over: the animal child takes sSilhoutte and the
		// silhoutes child takes sAnimal, and this pairing is what the test pins.
		void Parts(int i) { foreach (var (n, a) in new[] { ("frame", p.sFrames), ("animal", p.sSilhoutte), ("splatter", p.sSplatter), ("silhoutes", p.sAnimal) }) Assert.True(I(n).enabled && I(n).sprite == a[i], n); }
		Assert.True(p.BoardCanvas.activeSelf && !p.kittenBoardButtons.activeSelf);
		// The board image itself starts fully transparent.
		Parts(0); Assert.Equal(Color.white, I("WB").color); Assert.Equal(0, b.GetComponent<Image>().color.a);
		p.fButtonBoardColor(1); p.fButtonSheet(1); p.fButtonSplatter(1); p.fButtonAnimal(1); p.fButtonFrames(1);
		// fButtonBoardColor(1) picks the zero-alpha blue, yet WB must end up opaque blue.
		Parts(1); Assert.Equal(new Color(0, 0, 1, 1), I("WB").color);
		Decorate(r, Play.Sprite());
		// Saving needs one frame before the canvas closes and the texture is read.
		p.fSetxtureSave(); Host.Frame();
		Assert.False(p.BoardCanvas.activeSelf);
		// The saved texture becomes the art board's sprite and is opaque at (5, 5).
		Assert.Same(p.tex[0], p.iArtBoard.sprite.texture); Assert.Equal(1, p.tex[0].GetPixel(5, 5).a);
		// After the five decorations and the saved board, the level-complete object is shown.
		Assert.True(r.lvlComplete.activeSelf);
	}
	[Fact] public void R3_ArtBoard()
	{
		Play.Start();
		var a = Play.Make<ArtBoard>("Art"); a.img = a.gameObject.AddComponent<Image>(); a.img.color = new Color(1, 1, 1, 0);
		Host.Frame();
		// Press at (100,100), then move to (200,150) and (300,100), spending 0.1 s at each point.
		Input.mousePosition = V(100, 100); Play.Down(a.gameObject); Play.Frames(.1f);
		Input.mousePosition = V(200, 150); Play.Frames(.1f);
		Input.mousePosition = V(300, 100); Play.Frames(.1f);
		Play.Up(a.gameObject); Input.mousePosition = V(400, 400); Play.Frames(.1f);
		var t = a.tex;
		// (150,125) and (250,125) are midpoints of the two strokes and (200,150) is their shared
		// corner, so the line must be filled in between samples, not only at them.
		foreach (var (x, y) in new[] { (150, 125), (200, 150), (250, 125) }) Assert.Equal(Color.red, t.GetPixel(x, y));
		// (350,250) is the midpoint of the move made after release, so nothing may be drawn once
		// the pointer is up.
		Assert.Equal(default, t.GetPixel(350, 250));
		// The texture must be applied exactly once and the image made opaque.
		Assert.Same(t, a.img.sprite.texture); Assert.Equal(1, a.img.color.a); Assert.Equal(1, t.applied);
	}
	[Fact] public void C1_CameraResizer()
	{
		Play.Start();
		var a = Play.Make<Camera>("A"); var b = Play.Make<Camera>("B");
		a.gameObject.AddComponent<CameraResizer>().ratio = new Vector2(3, 4); b.gameObject.AddComponent<CameraResizer>().ratio = new Vector2(9, 32);
		Host.Frame();
		// These rects are consistent with a 9:16 screen: 3:4 is wider, so height is .5625/.75 =
		// .75 centred at y .125; 9:32 is narrower, so width is .28125/.5625 = .5 centred at x .25.
		Assert.Equal(new Rect(0, .125f, 1, .75f), a.rect); Assert.Equal(new Rect(.25f, 0, .5f, 1), b.rect);
	}
	[Fact] public void C2_FollowMouse()
	{
		Play.Start();
		var f = Play.Make<FollowMouse>("F"); var s = Im("S").gameObject.AddComponent<StainCC>(); var o = Im("sco").gameObject.AddComponent<StainCC>();
		o.corre = V(72, 128);
		Input.mousePosition = V(432, 768); Host.Frame();
		// A StainCC with corre (72,128) lands at the origin, while one with the default corre
		// lands at (.5625, 1).
		N(V(-.2375f, 1.4f), f.transform.position); N(V(.5625f, 1), s.transform.position); N(V(0, 0), o.transform.position);
		// With the mouse at the bottom edge, the follower sits at y -2.5.
		Input.mousePosition = V(432, 0); Host.Frame(); Assert.Equal(-2.5f, f.transform.position.y);
	}
	[Fact] public void C3_SpritePositionSetter()
	{
		Play.Start();
		var s = Play.Make<SpritePositionSetter>("S"); s.x = .6f; s.y = .6f;
		Host.Frame();
		N(V(.5625f, 1, 990), s.transform.position);
	}
	[Fact] public void C4_LayerSetters()
	{
		Play.Start();
		var r = Play.Make<ParticleSystem>("A").gameObject.AddComponent<Renderer>(); r.gameObject.AddComponent<LayerSetter>();
		var q = Play.Make<LayerSetterParticleRenderer>("B").gameObject.AddComponent<ParticleRenderer>();
		Host.Frame();
		// LayerSetter on a particle object and LayerSetterParticleRenderer must both give the same
		// sorting layer id.
		Assert.Equal(1164219925, r.sortingLayerID); Assert.Equal(1164219925, q.sortingLayerID);
	}
	[Fact] public void C5_DrawQuad()
	{
		Play.Start();
		var m = Play.Make<DrawQuad>("Q").GetComponent<MeshFilter>();
		Host.Frame();
		var q = m.mesh;
		// Two triangles share the edge between vertices 1 and 2, while the mesh carries eight
		// entries each of vertices, UVs and normals.
		Assert.Equal(new[] { 0, 1, 2, 3, 2, 1 }, q.triangles); Assert.Equal((8, 8, 8), (q.vertices.Length, q.uv.Length, q.normals.Length));
	}
	[Fact] public void C6_iTweenAnimation()
	{
		Play.Start();
		var r = Play.Make<iTweenAnimation>("R");
		var s = Play.Make<iTweenAnimation>("S"); s.animType = iTweenAnimation.AnimationType.scaling; s.scaling = new Vector2(2, 2);
		var p = Play.Make<iTweenAnimation>("P"); p.animType = iTweenAnimation.AnimationType.pingpong;
		Play.Frames(.5f);
		float Z() => r.transform.localEulerAngles.z;
		// After 0.5 s the rotation is about 8 degrees, the scale about 1.7 on its way to 2, and
		// the ping-pong near its top at about 1.7.
		Assert.InRange(Z(), 7, 9); Assert.InRange(s.transform.localScale.x, 1.6f, 1.8f); Assert.InRange(p.transform.position.y, 1.6f, 1.8f);
		Play.Frames(.5f);
		// At 1 s the ping-pong is back near 0.
		Assert.InRange(p.transform.position.y, 0, .2f);
		r.enabled = false; var z = Z(); Play.Frames(1);
		// Disabling the component freezes the rotation.
		Assert.Equal(z, Z());
		r.enabled = true; Play.Frames(1);
		// Re-enabling resumes at about 16 degrees per second.
		Assert.InRange(Z(), z + 15, z + 17);
	}
	[Fact] public void C7_SpawnedItems()
	{
		Play.Start();
		var an = Play.Make<RoomKitCont>("K").gameObject.AddComponent<Animator>();
		var f = Play.Make<FoodMove>("F"); f.MoveTo = Play.Go("Mouth").transform; f.MoveTo.position = V(2, 0);
		f.particles = Host.Prefab(new GameObject("pt")); f.particles.AddComponent<SelfDestruct>();
		Play.Frames(.5f);
		// After 0.5 s the kitten animator is in the state named K1 C and the food has reached
		// MoveTo.
		Assert.Equal("K1 C", an.state); N(V(2, 0), f.transform.position);
		f.DeActivate(); Play.Frames(.85f);
		var c = GameObject.Find("pt(Clone)");
		// DeActivate removes the food within 0.85 s and leaves a particle clone where the food
		// stood.
		Assert.False(f); N(V(2, 0), c.transform.position);
		Play.Frames(.9f); Assert.True(c);
		// The SelfDestruct clone is still alive 1.75 s after DeActivate and gone by 1.95 s.
		Play.Frames(.2f); Assert.False(c);
	}
	[Fact] public void C8_Drags()
	{
		Play.Start();
		var c = Play.Make<Canvas>("C").gameObject;
		var d = Play.Make<DiaperDrag>("D", c); d.transform.position = V(7, 7);
		var s = Play.Sprite();
		Host.Frame();
		foreach (var x in new Component[] { Play.Make<DragMe>("A", c), Play.Make<DragMeSolo>("B", c), d })
		{
			x.GetComponent<Image>().sprite = s;
			var e = new PointerEventData { position = new Vector2(1, 2), pointerEnter = x.gameObject };
			((IBeginDragHandler)x).OnBeginDrag(e); e.position = new Vector2(5, 6); ((IDragHandler)x).OnDrag(e);
			// DragMe and DragMeSolo move a separate icon under the canvas, while DiaperDrag moves
			// itself.
			var i = x == d ? d.transform : c.transform.Find("icon");
			N(V(5, 6), i.position); Assert.Same(s, i.GetComponent<Image>().sprite);
			((IEndDragHandler)x).OnEndDrag(e); Host.Frame();
			// On end drag DiaperDrag snaps back to (7,7), and the icon of the other two is
			// destroyed.
			if (x == d) N(V(7, 7), i.position); else Assert.False(i);
		}
	}
}
