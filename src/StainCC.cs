/*
 * Makes this UI element follow the mouse each frame by projecting the pointer onto a rectangle's
 * plane and moving the element there. "sco" and "Rench" project onto their own rect after
 * subtracting the corre offset, "brush" projects onto its grandparent rect, and any other name
 * uses the raw mouse position.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StainCC : MonoBehaviour {

	RectTransform m_DraggingPlane;
	public Vector3 corre;
	// Use this for initialization
	void Start () {
		m_DraggingPlane = GetComponent<RectTransform>();
	}
	
	// Update is called once per frame
	void Update () {

Vector3 globalMousePos;
	if (gameObject.name == "sco")
	{if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_DraggingPlane, (Input.mousePosition - corre), Camera.main, out globalMousePos))
			m_DraggingPlane.position = globalMousePos;
	}


	else
	if (gameObject.name == "brush")
	{

		// Subtracting corre shifts the pointer; for example, corre (50,0,0) with the mouse at
		// (400,300) projects (350,300). The cast yields null if the grandparent is not a
		// RectTransform.
		if (RectTransformUtility.ScreenPointToWorldPointInRectangle(transform.parent.parent as RectTransform, (Input.mousePosition - corre), Camera.main, out globalMousePos))
			m_DraggingPlane.position = globalMousePos;


	}

	else
	if (gameObject.name == "Rench")
	{if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_DraggingPlane, (Input.mousePosition - corre), Camera.main, out globalMousePos))
			m_DraggingPlane.position = globalMousePos;

	}


else
	{

	// The projection returns false when the camera ray misses the plane, and then the position is
	// left unchanged.
	if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_DraggingPlane, Input.mousePosition, Camera.main, out globalMousePos))
			m_DraggingPlane.position = globalMousePos;}	

	
	}
}
