/*
 * Lets a UI image be dragged under the pointer and snaps it back to its starting position when the
 * drag ends. The dragged object is published in the static go for other scripts to read, and
 * nothing here clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


[RequireComponent(typeof(Image))]
public class DiaperDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler{
	public static GameObject go;

	/// <summary>
	/// World position taken at drag start; OnEndDrag restores it, so the image returns there after
	/// every drag.
	/// </summary>
	private Vector3 initial;

	public void OnBeginDrag(PointerEventData eventData){
		go = this.gameObject;
		initial = transform.position;
		m_DraggingIcon = gameObject;
		// The object moves itself, so the pointer is projected onto its own RectTransform plane.
		m_DraggingPlane = transform as RectTransform;
	}

	
	public void OnDrag(PointerEventData data)
	{
		if (m_DraggingIcon != null)
			SetDraggedPosition(data);
	}
	
	void SetDraggedPosition(PointerEventData data)
	{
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
		transform.position = initial;
	}
	
	private GameObject m_DraggingIcon;
	private RectTransform m_DraggingPlane;
}
