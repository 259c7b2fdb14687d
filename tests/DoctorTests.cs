/*
 * Plays the doctor level's ultrasound, gel, blood sample, stethoscope and nail tasks on a scene
 * that Scene wires in code, then runs all of them in D5. Each timed change is bracketed between
 * two frame counts. The static SceneManager.progress slots and the final lvlComplete object, with
 * levelAvailable stored as 4, show completion.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class DoctorTests
{
	GameObject kit, cc, syr, nc, ptr, ult, ss, gel, tube, hd, pic, inj, ai, cf, pop, np, blur, clear, done;
	GameObject[] gels, nails, bars;
	DragMe du, ds;
	/// <summary>
	/// This event data is passed straight to the drag handlers, skipping Play.Drag's hit check and
	/// drop step.
	/// </summary>
	UnityEngine.EventSystems.PointerEventData E = new();
	void Scene()
	{
		Start(2);
		// With InjectionScript.isFilled false, the syringe starts empty: D2 expects the empty
		// sprite "m" before the fill and "f" after it.
		InjectionScript.isFilled = false; JuiceMakerDropMe.isFilled = true; // juice made before
		var c = Make<Canvas>("V").gameObject;
		// O makes inactive root objects; D makes draggables on the canvas.
		GameObject O(string n) => Go(n, null, false);
		GameObject D(string n) => Make<DragMe>(n, c).gameObject;
		ult = O("U"); ss = O("S"); ptr = O("P");
		du = Make<DragMe>("US", c); du.ultra = ult;
		ds = Make<DragMe>("Stesho", c); ds.ssss = ss; ds.aPointer = ptr;
		ss.AddComponent<SteshoSSS>().anim = ss.AddComponent<Animator>();
		cc = D("CCream"); nc = D("NailCutter"); syr = D("Syrenge");
		gel = Go("G", c, false);
		var g = gel.AddComponent<GelScript>(); g.gels = gels = Gos(3, "g", gel); g.tube = tube = Go("T", gel);
		// HoverDetect reacts to OnMouseEnter sent by SendMessage, not to pointer events.
		var h = Make<HoverDetect>("H", gel); h.gs = gel; h.ppp = pic = O("I"); hd = h.gameObject;
		inj = Go("F", c, false);
		var i = inj.AddComponent<InjectionScript>(); i.sprtFull = Sprite("f"); i.sprtEmpty = Sprite("m");
		var f = Make<Centrifuge>("C"); f.gameObject.AddComponent<Animator>(); cf = f.gameObject;
		f.animInjection = Make<Animator>("A"); ai = f.animInjection.gameObject; ai.SetActive(false);
		f.PopUp = pop = O("R"); f.spriteE = Sprite("e"); f.img = syr.GetComponent<Image>();
		np = Go("N", c, false);
		var n = np.AddComponent<NailCutterScript>(); n.bars = bars = Gos(6, "b", np); n.nails = nails = Gos(5, "n", np);
		foreach (var x in nails) x.AddComponent<NailCutterNail>();
		var k = Make<DropMe>("K"); k.gel = gel; k.nailPopUp = np; k.InjectionFill = inj; kit = k.gameObject;
		var m = Make<SceneManager>("M"); m.gs = g; m.blur = blur = Go("B"); m.nonBlur = clear = O("L"); m.lvlComplete = done = O("D");
		Host.Frame();
	}
	[Fact] public void D1_UltrasoundGel()
	{
		Scene();
		// Beginning the ultrasound drag alone sets progress[0] and shows the probe, and ending it
		// hides the probe again.
		du.OnBeginDrag(E); Assert.True(SceneManager.progress[0] && ult.activeSelf); Enter(kit);
		du.OnEndDrag(E); Assert.False(ult.activeSelf);
		Drag(cc, kit); hd.SendMessage("OnMouseEnter"); Host.Frame();
		Assert.True(gel.activeSelf && tube.activeSelf && gels[0].activeSelf && blur.activeSelf && !pic.activeSelf);
		// The second gel stage shows after 1.1 seconds of hover. By exit at 2.1 seconds the third
		// stage shows, and the tube and blur are gone.
		Enter(gel); Frames(1.1f); Assert.True(gels[1].activeSelf);
		Frames(1); Exit(gel);
		Assert.True(gels[2].activeSelf && !gels[1].activeSelf && !tube.activeSelf && clear.activeSelf && !blur.activeSelf);
		// A second mouse enter on the detector shows the picture and hides the gel; the picture
		// closes within 3 seconds.
		hd.SendMessage("OnMouseEnter"); Host.Frame();
		Assert.True(pic.activeSelf && !gel.activeSelf && blur.activeSelf);
		Frames(3); Assert.False(pic.activeSelf);
	}
	[Fact] public void D2_BloodSample()
	{
		Scene();
		// Dropping the syringe on the centrifuge before it is filled starts nothing.
		Drag(syr, cf); Assert.False(ai.activeSelf);
		// The fill popup and empty sprite hold at 0.9 seconds; by 1.1 the popup is gone and the
		// syringe shows full.
		Drag(syr, kit); Frames(0.9f);
		var im = syr.GetComponent<Image>(); var a = cf.GetComponent<Animator>();
		Assert.True(inj.activeSelf && im.sprite.name == "m");
		Frames(0.2f); Assert.True(!inj.activeSelf && im.sprite.name == "f");
		Drag(syr, cf); Assert.Equal("InjetionFillReverse", ai.GetComponent<Animator>().state);
		Frames(1.6f); Assert.Equal("Centrifuge", a.state);
		// The result popup and progress[1] come 3.6 seconds after the centrifuge drop, and the
		// popup clears 3 seconds later, leaving the syringe sprite "e".
		Frames(2); Assert.True(pop.activeSelf && SceneManager.progress[1] && a.state == "default");
		Frames(3); Assert.True(!pop.activeSelf && !ai.activeSelf && im.sprite.name == "e");
	}
	[Fact] public void D3_Stethoscope()
	{
		Scene();
		ds.OnBeginDrag(E); Host.Frame();
		Assert.True(SceneManager.progress[2] && ss.activeSelf && ptr.activeSelf);
		// The stethoscope animation runs only while the pointer is over it: speed 1 on enter and 0
		// on exit.
		var a = ss.GetComponent<Animator>(); Assert.Equal(0, a.speed);
		Enter(ss); Assert.Equal(1, a.speed);
		Exit(ss); Assert.Equal(0, a.speed);
		ds.OnEndDrag(E); Assert.False(ss.activeSelf || ptr.activeSelf);
	}
	[Fact] public void D4_Nails()
	{
		Scene();
		Drag(nc, kit); Host.Frame(); Assert.True(np.activeSelf);
		var y = nails[0].transform.position.y;
		// Entering the first nail twice, 0.5 seconds apart, moves it down and shows bars[1]; the
		// nail hides 0.5 seconds later.
		Enter(nails[0]); Frames(0.5f); Enter(nails[0]);
		Assert.True(nails[0].transform.position.y < y && bars[1].activeSelf);
		Frames(0.5f); Assert.False(nails[0].activeSelf);
		foreach (var x in nails[1..]) Enter(x);
		Assert.True(SceneManager.progress[3]);
		// The nail popup closes between 1.3 and 1.5 seconds after the last nail.
		Frames(1.3f); Assert.True(np.activeSelf);
		Frames(0.2f); Assert.False(np.activeSelf);
	}
	[Fact] public void D5_Complete()
	{
		Scene();
		// A drag with no target still begins and ends the drag, which is enough for the ultrasound
		// and stethoscope tasks.
		Drag(du.gameObject); Drag(ds.gameObject); Drag(nc, kit); Host.Frame();
		foreach (var x in nails) Enter(x);
		Drag(syr, kit); Frames(1.1f); Drag(syr, cf); Frames(3);
		Assert.False(done.activeSelf);
		Frames(0.6f);
		Assert.True(done.activeSelf); Assert.Equal(4, PlayerPrefs.GetInt("levelAvailable"));
	}
}
