/*
 * Checks the juice, sipping, injection and nose-job tasks, each on a scene started by Scene. Scene
 * also replaces the static canvas C that M parents new components to. Juice wires the juicer with
 * six glass holders, a fruit prefab and its two pointers for the juice facts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Xunit.Assert;
public class JuiceInjectionNoseTests
{
	static GameObject C;
	static T M<T>(string n) where T : Component => Play.Make<T>(n, C);
	static GameObject Off(string n) => Play.Go(n, null, false);
	static void F(float s) => Play.Frames(s);
	static void Scene(int l) { Play.Start(l); C = Play.Make<Canvas>("C").gameObject; }
	static JuiceMakerDropMe Juice(int l)
	{
		Scene(l);
		var j = M<JuiceMakerDropMe>("JuicerBase"); var g = j.gameObject; g.AddComponent<Animator>();
		Play.Make<Image>("Jug", g).sprite = Play.Sprite();
		var h = j.holders = new Image[6]; for (int i = 0; i < 6; i++) h[i] = M<Image>("h");
		j.glass = Play.Sprites(1); j.lvlComplete = Off("lc");
		var f = j.fruitSprite = Host.Prefab(new GameObject("f"));
		f.AddComponent<SpriteRenderer>(); f.AddComponent<Rigidbody2D>();
		j.aPointer = M<Animator>("ap").gameObject; j.aPointerStraight = Off("as");
		return j;
	}
	[Fact] public void J1_Juice()
	{
		var j = Juice(6); var g = j.gameObject; var h = j.holders;
		var m = M<MenuScript>("m"); m.aPointer = j.aPointer; var nn = m.aPointerNN = Off("nn");
		var a = M<DragMe>("Fruit1"); var s = a.GetComponent<Image>().sprite = Play.Sprite();
		Host.Frame();
		Play.Drag(a.gameObject, g); Play.Drag(M<DragMe>("Fruit2").gameObject, g);
		// After two fruits, StartJuicing spawns a fruit clone with the first fruit's sprite and an
		// upward force of 30. The same sprite goes into holder 0, while the juicer's Animator gets
		// no state.
		j.StartJuicing(); Host.Frame();
		Null(g.GetComponent<Animator>().state);
		var f = GameObject.Find("f(Clone)");
		True(s == h[0].sprite && s == f.GetComponent<SpriteRenderer>().sprite && f.rigidbody2D.force.y == 30);
		var an = j.aPointer.GetComponent<Animator>();
		// The pointer plays its juice animation in reverse, at speed -1.
		Equal("Animation Juice reverse", an.state); Equal(-1, an.speed);
		Play.Drag(M<DragMe>("Carton").gameObject, g); Host.Frame();
		True(nn.activeSelf && j.aPointerStraight.activeSelf && !j.aPointer.activeSelf);
		j.StartJuicing(); F(6.1f);
		// After 6.1 seconds of juicing with the carton, the glass is filled and the NN pointer
		// sits at y 2.82.
		True(h[3].sprite && h[2].sprite == j.glass[0] && JuiceMakerDropMe.isFilled && !j.aPointerStraight.activeSelf && nn.transform.position.y == 2.82f);
		// Clearing the static flag keeps it from carrying into facts that run later.
		JuiceMakerDropMe.isFilled = false;
	}
	[Fact] public void J2_Sipping()
	{
		var j = Juice(6); var gm = Play.Go("GlassMouth"); var g = M<DragMeSolo>("Glass").gameObject; var d = M<DropMe>("Mouth").gameObject;
		// The flag is set after the first frame, so the glass counts as filled when it is dragged.
		Host.Frame(); JuiceMakerDropMe.isFilled = true;
		Play.Drag(g, d);
		// The glass-in-mouth object shows at 2.4 seconds and is gone with lvlComplete shown by
		// 2.6, while holder 5 has faded to 0.
		F(2.4f); True(gm.activeSelf && j.holders[5].canvasRenderer.GetAlpha() == 0);
		F(.2f); True(!gm.activeSelf && j.lvlComplete.activeSelf);
	}
	[Fact] public void I1_Injection()
	{
		Scene(0);
		var v = M<InjectionLevelViewer>("v"); v.textField = M<Text>("t"); var p = v.pointer = Play.Go("p").transform;
		InjectionLevelDragDrop D(string n) => M<Image>(n).gameObject.AddComponent<InjectionLevelDragDrop>();
		GameObject T(string n) { M<InjectionDrop>(n).nameToReceiverFrom = ""; return GameObject.Find(n); }
		var pp = D("InjectionPP"); var co = D("Cotton"); var ij = D("Injector"); var b = D("Bandage"); var r = ij.transform;
		pp.gameObject.AddComponent<Animator>(); Play.Go("BandageArm", ij.gameObject); ij.bandage = Off("bd");
		b.lvlComplete = Off("lc"); b.aPointer = p.gameObject;
		var arm = T("Arm");
		Host.Frame();
		// After each drag, the pointer's x shows where the next step is expected.
		void X(Component i, GameObject t, float x) { Play.Drag(i.gameObject, t); Equal(x, p.localPosition.x); }
		X(ij, arm, 0);
		X(pp, T("Injection"), 1.49f);
		F(2.3f);
		X(pp, T("DripDrop"), -.55f);
		X(co, arm, -2.09f);
		F(1.6f); Equal(1.51f, p.localPosition.x);
		X(ij, arm, .61f);
		X(b, arm, -2); True(ij.bandage.activeSelf);
		F(1.1f); True(b.lvlComplete.activeSelf && !p.gameObject.activeSelf);
		// Around 5 seconds after the bandage, the injector stands at x -76; 1.2 seconds later it
		// is back near 0.
		F(3.8f); Equal(-76, r.localPosition.x);
		F(1.2f); Equal(0, r.localPosition.x, 3);
	}
	[Fact] public void N1_Drag()
	{
		Scene(0);
		var n = M<Image>("n").gameObject; n.AddComponent<NoseJobDrag>(); var t = n.transform;
		var d = M<NoseJobDrop>("d").gameObject;
		Host.Frame();
		Input.mousePosition = new Vector3(720, 1280);
		// A drag with no drop lifts the nose to y 5, and it settles to 0 within 1.1 seconds.
		// Dropping it on d holds it at 5 for 2.9 seconds before it returns.
		Play.Drag(n); Equal(5, t.position.y);
		F(1.1f); Equal(0, t.position.y, 3);
		Play.Drag(n, d);
		F(2.9f); Equal(5, t.position.y);
		F(1.2f); Equal(0, t.position.y, 3);
	}
}
