// The host's part for the tests: builds a scene's objects in code, wired as a scene would wire them, and drives
// them as a player would, with frames of time and pointer events sent to the object under the pointer.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	/// <summary>A fresh engine at the level, with the main camera and the AudioHandler that each scene has.</summary>
	public static AudioHandler Start(int level = 0)
	{
		Host.Reset(level);
		var cam = Make<Camera>("Main Camera");
		cam.gameObject.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		var audio = Make<AudioHandler>("AudioHandler");
		audio.gameObject.AddComponent<AudioSource>();
		audio.clips = Enumerable.Range(0, 40).Select(i => new AudioClip { name = "clip" + i }).ToArray();
		audio.animat = Enumerable.Range(0, 5).Select(i => Host.Prefab(new GameObject("effect" + i))).ToArray();
		return audio;
	}

	public static GameObject Go(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent) go.transform.SetParent(parent.transform, false);
		go.SetActive(active);
		return go;
	}

	public static T Make<T>(string name, GameObject parent = null) where T : Component => Go(name, parent).AddComponent<T>();

	public static GameObject[] Gos(int count, string name, GameObject parent = null, bool active = true) =>
		Enumerable.Range(0, count).Select(i => Go(name + i, parent, active)).ToArray();

	public static Sprite Sprite(string name = "sprite")
	{
		var s = UnityEngine.Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
		s.name = name;
		return s;
	}

	public static Sprite[] Sprites(int count, string name = "sprite") => Enumerable.Range(0, count).Select(i => Sprite(name + i)).ToArray();

	public static void Frames(float seconds) => Host.Run(seconds);

	/// <summary>Everything written while the action runs.</summary>
	public static string Log(Action action)
	{
		var old = Console.Out;
		var w = new StringWriter();
		Console.SetOut(w);
		try { action(); } finally { Console.SetOut(old); }
		return w.ToString();
	}

	// The event system reaches an active object that no CanvasGroup above it keeps from the pointer, and its
	// active, enabled handlers.
	public static bool Hit(GameObject go)
	{
		for (var t = go.transform; t; t = t.parent)
			if (t.gameObject.GetComponents<CanvasGroup>().Any(c => !c.blocksRaycasts)) return false;
		return go.activeInHierarchy;
	}

	static void Send<T>(GameObject go, Action<T, PointerEventData> handler, bool needsHit = true)
	{
		if (needsHit && !Hit(go)) return;
		var data = new PointerEventData { position = Input.mousePosition, pointerEnter = go };
		foreach (var h in go.GetComponents<T>())
			if (!(h is Behaviour b) || b.isActiveAndEnabled) handler(h, data);
	}

	public static void Enter(GameObject go) => Send<IPointerEnterHandler>(go, (h, d) => h.OnPointerEnter(d));
	public static void Exit(GameObject go) => Send<IPointerExitHandler>(go, (h, d) => h.OnPointerExit(d), false);
	public static void Down(GameObject go) => Send<IPointerDownHandler>(go, (h, d) => h.OnPointerDown(d));
	public static void Up(GameObject go) => Send<IPointerUpHandler>(go, (h, d) => h.OnPointerUp(d), false);
	public static void Click(GameObject go) => Send<IPointerClickHandler>(go, (h, d) => h.OnPointerClick(d));

	public static void Hover(GameObject go, float seconds)
	{
		Enter(go);
		Frames(seconds);
		Exit(go);
	}

	/// <summary>Begins a drag on the item, drags it, and when there is a target, enters it and drops there; then ends the drag.</summary>
	public static void Drag(GameObject item, GameObject target = null)
	{
		if (!Hit(item)) return;
		Send<IBeginDragHandler>(item, (h, d) => h.OnBeginDrag(d));
		Send<IDragHandler>(item, (h, d) => h.OnDrag(d), false);
		if (target)
		{
			Enter(target);
			Send<IDropHandler>(target, (h, d) => h.OnDrop(d));
		}
		Send<IEndDragHandler>(item, (h, d) => h.OnEndDrag(d), false);
	}
}
