/*
 * Plays the dentist level and the happy-teeth level through the Play helpers. Each fact first
 * builds a fresh scene with Scene or Happy, which restart the engine through Play.Start. It then
 * runs one task with drags, hovers, clicks and timed frames, and checks sprites, active objects
 * and the static progress arrays. T5 and H4 chain the task methods to check that the
 * level-complete object stays hidden until the last task is done.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using P = Play;
using static Xunit.Assert;

public class DentistTests
{
	GameObject kit, lvl, cav, grm, chg, cln, bg; GameObject[] tl; CavityDentist cd; GermsScript[] gs; ToothBrush tb; TeethScript[] th;
	DropHappyTeeth h; HappyTeethBrushing fm; GameObject[] it; HappyParticleHover[] ps; AudioHandler au;
	static Image I(string n, GameObject p) => P.Make<Image>(n, p);
	/// <summary>
	/// D and H are shortcuts to the two levels' static progress arrays. Each assertion reads one
	/// slot per task: D holds cavity 0, germs 1, brushing 2 and loose teeth 3; H holds brushing 0,
	/// floss 1 and mouthwash 2.
	/// </summary>
	static bool[] D => DentistManager.progress;
	static bool[] H => DropHappyTeeth.progress;
	/// <summary>
	/// Counts clones named after effect prefab i, which Play.Start names effect0 to effect4. For
	/// example, Fx(2) == 1 shows that exactly one effect 2 was spawned.
	/// </summary>
	static int Fx(int i) => GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == $"effect{i}(Clone)");

	void Scene()
	{
		P.Start(3);
		P.Make<DentistManager>("DentistManager").lvlCOmplete = lvl = P.Go("lvlComplete", null, false);
		var cv = P.Make<Canvas>("Canvas").gameObject;
		// The four tools are named "1" to "4". The tasks use tl[0] for cavity, tl[1] for germs,
		// tl[2] for loose teeth and tl[3] for brushing.
		tl = "1234".Select(c => P.Make<DragMe>(c + "", cv).gameObject).ToArray();
		var d = P.Make<DropMe>("Kitten", cv);
		kit = d.gameObject;
		// All four popups start inactive, and each task expects its own popup to appear once its
		// tool is dropped on the kitten.
		d.dcavityFill = cav = P.Go("Cavity", cv, false);
		d.dgermKiller = grm = P.Go("Germs", cv, false);
		d.dtoothChange = chg = P.Go("TeethChange", cv, false);
		d.dtoothClean = cln = P.Go("TeethClean", cv, false);
		cd = P.Make<CavityDentist>("Tooth", cav);
		cd.toothFill = P.Sprites(3); cd.barSprites = P.Sprites(3);
		cd.image = I("Fill", cav); cd.bar = I("Bar", cav); cd.toothHealty = I("Healthy", cav);
		var gb = I("Bar", grm); var sp = P.Sprites(3);
		// All three germs share one bar image and one sprite array, so the bar sprite shows how
		// many germs have been clicked.
		gs = P.Gos(3, "Germ", grm).Select(g => { g.AddComponent<Image>(); var s = g.AddComponent<GermsScript>(); s.bar = gb; s.sprt = sp; return s; }).ToArray();
		bg = P.Go("BG", cln);
		tb = I("Brush", bg).gameObject.AddComponent<ToothBrush>();
		tb.upper = P.Sprites(4); tb.lower = P.Sprites(4); tb.brushFill = P.Sprites(1);
		tb.upperImage = I("Upper", bg); tb.lowerImage = I("Lower", bg); tb.brush = tb.GetComponent<Image>();
		tb.anim = P.Make<Animator>("Intro", cln);
		var tt = P.Go("Teeth", chg);
		th = P.Gos(2, "Tooth", tt).Select(g => { var s = g.AddComponent<TeethScript>(); s.anim = g.AddComponent<Animator>(); s.CounterPart = P.Go("New", chg, false); s.tUpperFinal = I("Final", chg); return s; }).ToArray();
		Host.Frame();
	}

	void Cavity()
	{
		// Two seconds of hover plus one idle second give the second fill sprite but not the
		// finished flag. Another 1.1 seconds of hover finishes the cavity.
		P.Drag(tl[0], kit);
		True(cav.activeSelf);
		P.Hover(cd.gameObject, 2);
		P.Frames(1);
		Equal(cd.toothFill[1], cd.image.sprite);
		False(D[0]);
		P.Hover(cd.gameObject, 1.1f);
		True(D[0]); False(cav.activeSelf);
		Equal(cd.toothFill[2], cd.image.sprite); Equal(1, cd.toothHealty.color.a); Equal(1, Fx(2));
	}

	void Germs()
	{
		P.Drag(tl[1], kit);
		Host.Frame();
		var t = gs[0].transform; var p = t.localPosition;
		// The germ is expected to jump to a new spot within these ranges by 2.1 seconds. It should
		// then stay put from 2.1 to 4.9 seconds and move again by 5.1.
		P.Frames(2.1f); NotEqual(p, p = t.localPosition);
		InRange(p.x, -240, 240); InRange(p.y, -330, 250);
		P.Frames(2.8f); Equal(p, t.localPosition);
		P.Frames(.2f); NotEqual(p, t.localPosition);
		P.Click(gs[0].gameObject); Host.Frame();
		Equal(gs[0].sprt[1], gs[1].bar.sprite); False(gs[0].gameObject.activeSelf);
		// One click per germ is needed: after two clicks the flag is still false, and the third
		// click sets it and closes the popup.
		P.Click(gs[1].gameObject); False(D[1]);
		P.Click(gs[2].gameObject);
		True(D[1]); False(grm.activeSelf);
	}

	void Brush()
	{
		P.Drag(tl[3], kit);
		Host.Frame();
		// While the intro animation plays, the brushing background stays hidden; by 2.6 seconds it
		// shows with the first brush sprite.
		False(bg.activeSelf); Equal("ToothBrushAnimation", tb.anim.state);
		P.Frames(2.6f);
		True(bg.activeSelf); Equal(tb.brushFill[0], tb.brush.sprite);
		// The upper teeth sprite reaches upper[1] after 3.6 seconds, upper[2] after a later 1.5
		// seconds of hover, and upper[3] with lower[3] at exit. The flag is set only 1.6 seconds
		// later.
		P.Hover(tb.gameObject, .5f); P.Frames(3.1f); Equal(tb.upper[1], tb.upperImage.sprite);
		P.Enter(tb.gameObject);
		P.Frames(1.5f); Equal(tb.upper[2], tb.upperImage.sprite);
		P.Frames(1.6f); P.Exit(tb.gameObject);
		Equal(tb.upper[3], tb.upperImage.sprite); Equal(tb.lower[3], tb.lowerImage.sprite); False(D[2]);
		P.Frames(1.6f);
		True(D[2]); False(cln.activeSelf);
	}

	void Teeth()
	{
		P.Drag(tl[2], kit);
		Host.Frame();
		GameObject a = th[0].gameObject, b = th[1].gameObject;
		// Hovering the first tooth starts the "Rench" state. The tooth holds at y 0 through 1.9
		// seconds and has dropped below -100 by 3.7, while the task stays unfinished until the
		// second tooth is done too.
		P.Enter(a); Equal("Rench", th[0].anim.state);
		P.Exit(a); P.Enter(a);
		P.Frames(1.9f); Equal(0, a.transform.localPosition.y);
		P.Frames(1.8f);
		True(a.transform.localPosition.y < -100); False(D[3]);
		P.Enter(b); P.Frames(3.7f);
		True(th[0].CounterPart.activeSelf); True(th[1].CounterPart.activeSelf); True(D[3]); False(chg.activeSelf);
	}

	[Fact] public void T1_Cavity() { Scene(); Cavity(); }
	[Fact] public void T2_Germs() { Scene(); Germs(); }
	[Fact] public void T3_Brushing() { Scene(); Brush(); }
	[Fact] public void T4_LooseTeeth() { Scene(); Teeth(); }
	/// <summary>
	/// After three tasks and a frame, lvlComplete must still be hidden; only after brushing does it
	/// show.
	/// </summary>
	[Fact] public void T5_Complete() { Scene(); Cavity(); Germs(); Teeth(); Host.Frame(); False(lvl.activeSelf); Brush(); Host.Frame(); True(lvl.activeSelf); }

	void Happy()
	{
		au = P.Start();
		var cv = P.Make<Canvas>("Canvas").gameObject;
		h = P.Make<DropHappyTeeth>("Mouth", cv);
		h.lvlComplete = P.Go("lvlComplete", null, false);
		var pt = h.aPointer = P.Go("Pointer", null, false);
		h.brushAnim = P.Make<Animator>("BrushAnim", cv).gameObject;
		h.brushPop = P.Go("BrushPop", cv, false);
		// The foam sits under BrushPop's Teeth child, and its own Image is the one whose alpha the
		// brushing check reads.
		fm = I("Foam", P.Go("Teeth", h.brushPop)).gameObject.AddComponent<HappyTeethBrushing>();
		fm.selImage = fm.GetComponent<Image>(); fm.brush = P.Go("Brush", h.brushPop); fm.aPointer = pt;
		h.foamOBJ = fm.gameObject;
		h.flossPop = P.Go("FlossPop", cv, false);
		ps = P.Gos(4, "Particle", P.Go("G", P.Go("Teeth", h.flossPop))).Select(g => { g.AddComponent<Image>(); var s = g.AddComponent<HappyParticleHover>(); s.trRect = (RectTransform)g.transform; return s; }).ToArray();
		h.mouthWash = P.Go("Wash", cv, false);
		it = new[] { "Water", "Floss", "MouthWash" }.Select(n => { var d = I(n, cv).gameObject.AddComponent<HappyDragAble>(); d.aPointer = pt; return d.gameObject; }).ToArray();
		Host.Frame();
	}

	void Brush1()
	{
		// BrushClick starts the paste animation, and the brush popup is open by 3.1 seconds.
		// Dragging water before the foam is done leaves H[0] false and keeps the popup open.
		h.BrushClick();
		Equal("HappyTeethBrushPasteAnimation", h.brushAnim.GetComponent<Animator>().state);
		P.Frames(3.1f);
		True(h.brushPop.activeSelf);
		P.Drag(it[0], h.gameObject);
		False(H[0]); True(h.brushPop.activeSelf);
		P.Hover(fm.gameObject, 1.6f);
		// After 1.6 seconds of hover and two idle seconds, the foam is partly faded; a further 1.7
		// seconds of hover brings it to full alpha, hides the brush and shows the shared pointer.
		P.Frames(2); True(fm.selImage.color.a < .6f);
		P.Hover(fm.gameObject, 1.7f);
		True(fm.selImage.color.a >= 1); False(fm.brush.activeSelf); True(h.aPointer.activeSelf);
		P.Drag(it[0], h.gameObject);
		True(H[0]); False(h.brushPop.activeSelf);
	}

	void Floss()
	{
		P.Drag(it[1], h.gameObject);
		True(h.flossPop.activeSelf);
		// Particles 1 to 3, plus a repeat of 1, do not finish the floss task; it ends only after
		// particle 0 is touched too.
		foreach (var p in ps.Skip(1)) P.Enter(p.gameObject);
		P.Enter(ps[1].gameObject);
		P.Frames(1.1f); False(H[1]);
		P.Enter(ps[0].gameObject);
		P.Frames(1.1f);
		True(H[1]); False(h.flossPop.activeSelf);
	}

	void Wash()
	{
		// With no pointer assigned, the mouthwash drag still has to work.
		it[2].GetComponent<HappyDragAble>().aPointer = null;
		P.Drag(it[2], h.gameObject);
		True(h.mouthWash.activeSelf);
		P.Frames(4.1f);
		True(H[2]); False(h.mouthWash.activeSelf);
		// After 4.1 seconds the handler has clip 34 loaded, and three clones of effect 2 exist.
		Equal("clip34", au.audio.clip.name); Equal(3, Fx(2));
	}

	[Fact] public void H1_Brush() { Happy(); Brush1(); }
	/// <summary>
	/// The second run restarts the scene and checks that H[1], set by the first run, reads false
	/// again until every particle is touched.
	/// </summary>
	[Fact] public void H2_Floss() { Happy(); Floss(); Happy(); Floss(); }
	[Fact] public void H3_Mouthwash() { Happy(); Wash(); }
	/// <summary>
	/// Finishing the happy-teeth level stores levelAvailable as 1.
	/// </summary>
	[Fact] public void H4_Complete() { Happy(); Brush1(); Floss(); Wash(); Host.Frame(); True(h.lvlComplete.activeSelf); Equal(1, PlayerPrefs.GetInt("levelAvailable")); }
}
