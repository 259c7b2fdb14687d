// Stand-in for Unity's UI, event system and events, from what src/ calls. The host's part calls the pointer
// handlers itself, on the object under the pointer, in Unity's order.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		float fadeFrom = 1, fadeTo = 1, fadeDuration;
		double fadeStart;

		public CanvasRenderer canvasRenderer => new CanvasRenderer(this);

		internal float Alpha() => fadeDuration <= 0 ? fadeTo : fadeFrom + (fadeTo - fadeFrom) * Mathf.Clamp((float)((Engine.now - fadeStart) / fadeDuration), 0, 1);

		// The canvas alpha reaches alpha after duration seconds.
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			// ignoreTimeScale goes unused in this stub; in Unity it makes the fade run on unscaled
			// time.
			fadeFrom = Alpha();
			fadeTo = alpha;
			fadeStart = Engine.now;
			fadeDuration = duration;
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public bool preserveAspect;
	}

	public class Text : Graphic
	{
		public string text;
	}

	public class Button : Behaviour
	{
		/// <summary>
		/// This stub never calls these listeners, since UnityEvent has no Invoke and Button handles
		/// no click; Unity's Button invokes onClick when clicked.
		/// </summary>
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => listeners.Add(call);
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
		public GameObject pointerEnter;
		public Camera pressEventCamera { get; set; }
	}

	public interface IEventSystemHandler { }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
}
