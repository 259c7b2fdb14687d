/*
 * Lets a UI item be dragged under the pointer and eases it back to where it started; selfID
 * records the dragged item so a drop target can schedule that return, and isStarted keeps one
 * return running at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;

public class NoseJobDrag : MonoBehaviour,
IBeginDragHandler, IDragHandler, IEndDragHandler {

    private bool isStarted;
    public static GameObject selfID;
    public Vector3 initPosition;
    RectTransform trRect;
	
	void Start () {

        trRect = transform as RectTransform;
        initPosition = trRect.position;

	}
	
	void Update () {
	
	
	}

	#region Implemented Interfaces

	public void OnBeginDrag (PointerEventData eventData)
	{
        selfID = gameObject;
	}

	public void OnDrag (PointerEventData eventData)
	{
        Vector3 worldPoint;
        // Projects the mouse onto the parent rectangle's plane through the main camera; if that
        // fails, the item stays where it is.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(trRect.parent as RectTransform, Input.mousePosition, Camera.main, out worldPoint))
        {
            trRect.position = worldPoint;
        
        }
	}

	public void OnEndDrag (PointerEventData eventData)
	{

        // A drop handler runs before end-drag, so any return it started has already set isStarted.
        if (!isStarted)
        {
            StartCoroutine(MoveToInitialPosition(0f));
        }
        
	}
    	#endregion

    public IEnumerator MoveToInitialPosition(float delay)
    {
        isStarted = true;
        yield return new WaitForSeconds(delay);
        float tt = 0f;
        while (tt <= 1f)
        { 
            trRect.position = Vector3.Lerp(trRect.position, initPosition, tt);
            yield return null;
            tt += Time.deltaTime;
        }
        isStarted = false;

    }
}
