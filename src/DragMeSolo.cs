/*
 * Drags a UI item by creating a ghost copy of its sprite under the nearest Canvas ancestor, with
 * no scene- or name-specific logic. The ghost does not block raycasts. OnDrag moves it to the
 * pointer, and OnEndDrag destroys it. The item being dragged is kept in its own static go for the
 * length of the drag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Image))]
public class DragMeSolo : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	public static GameObject go;
	
	/// <summary>
	/// Off by default, so the ghost stays on this object's plane and rotation. When true, it
	/// follows the rotation of whatever surface the pointer is over.
	/// </summary>
	public bool dragOnSurfaces = false;
	
	private GameObject m_DraggingIcon;
	private RectTransform m_DraggingPlane;
	
	public void OnBeginDrag(PointerEventData eventData)
	{
		// Set before the Canvas check, so go names the item even when no ghost is created.
		go = this.gameObject;
		var canvas = FindInParents<Canvas>(gameObject);
		if (canvas == null)
			return;
		
		// We have clicked something that can be dragged.
		// What we want to do is create an icon for this.
		m_DraggingIcon = new GameObject("icon");
		
		m_DraggingIcon.transform.SetParent(canvas.transform, false);
		m_DraggingIcon.transform.SetAsLastSibling();
		
		var image = m_DraggingIcon.AddComponent<Image>();
		var g = m_DraggingIcon.AddComponent<CanvasGroup>();
		// Lets raycasts pass through the ghost, so targets under the pointer receive OnDrop.
		g.blocksRaycasts = false;

		image.sprite = GetComponent<Image>().sprite;
		image.preserveAspect = true;
		
		if (dragOnSurfaces)
			m_DraggingPlane = transform as RectTransform;
		else
			m_DraggingPlane = GetComponent<RectTransform>();
		
		SetDraggedPosition(eventData);
	}
	
	public void OnDrag(PointerEventData data)
	{
		if (m_DraggingIcon != null)
			SetDraggedPosition(data);
	}
	
	void SetDraggedPosition(PointerEventData data)
	{
		if (dragOnSurfaces && data.pointerEnter != null && data.pointerEnter.transform as RectTransform != null)
			m_DraggingPlane = data.pointerEnter.transform as RectTransform;
		
		var rt = m_DraggingIcon.GetComponent<RectTransform>();
		Vector3 globalMousePos;
		if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_DraggingPlane, data.position, data.pressEventCamera, out globalMousePos))
		{
			rt.position = globalMousePos;
			rt.rotation = m_DraggingPlane.rotation;
		}
	}
	
	public void OnEndDrag(PointerEventData eventData)
	{
		// Drop handlers run before OnEndDrag, so they can still read go.
		DragMeSolo.go = null;
		
		if (m_DraggingIcon != null)
			Destroy(m_DraggingIcon);
	}
	
	
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		var comp = go.GetComponent<T>();
		
		if (comp != null)
			return comp;
		
		var t = go.transform.parent;
		while (t != null && comp == null)
		{
			comp = t.gameObject.GetComponent<T>();
			t = t.parent;
		}
		return comp;
	}
}
