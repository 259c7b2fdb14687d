/*
 * Lets a UI element be dragged under the pointer and then eases it back to where it started. While
 * dragging, the static goSelf holds the dragged object, so drop targets such as DropHappyTeeth can
 * tell which tool is over them. The element also stops blocking raycasts, so the target under it
 * receives pointer events.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
public class HappyDragAble : MonoBehaviour, IEventSystemHandler, IBeginDragHandler, IDragHandler, IEndDragHandler  
{
    RectTransform trRect;
    Vector3 initPosition;
    float duration=1;
    CanvasGroup cg;
	/// <summary>
	/// Only one object is dragged at a time; it is cleared to null in OnEndDrag.
	/// </summary>
	public static GameObject goSelf;
	public GameObject aPointer;
	// Use this for initialization
	void Start () 
	{
		trRect=transform as RectTransform;
		initPosition=trRect.position;
		// Added at runtime so raycast blocking can be toggled during drags.
		cg=gameObject.AddComponent<CanvasGroup>();
		cg.blocksRaycasts=true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	 IEnumerator LerpToInit()
	 {
		float elapsed=0;
		while(elapsed<duration)
		{
			// Lerps from the current position each frame, so the step shrinks as the element nears
			// its start, giving an ease-out that stops after duration seconds.
			trRect.position=Vector3.Lerp(trRect.position,initPosition,elapsed/duration);
			yield return null;
			elapsed+=Time.deltaTime;
		}
	 }
	 
	public void OnBeginDrag(PointerEventData eventData)
	{
		if(aPointer)
		{
			// Each listed tool shows the same hint pointer at one fixed spot and angle. Other
			// names show nothing.
			switch(gameObject.name)
			{
				case"Brush":
				aPointer.SetActive(true);
				aPointer.transform.position=new Vector3(-1.30f,-0.63f,0);
				aPointer.transform.rotation=Quaternion.Euler(new Vector3(0,180,90));
				break;
				case"Water":
				aPointer.SetActive(true);
				aPointer.transform.position=new Vector3(-1.30f,-0.63f,0);
				aPointer.transform.rotation=Quaternion.Euler(new Vector3(0,180,90));
				break;
				case"MouthWash":
				aPointer.SetActive(true);
				aPointer.transform.position=new Vector3(-1.30f,-0.63f,0);
				aPointer.transform.rotation=Quaternion.Euler(new Vector3(0,180,90));
				break;
				case"Floss":
				aPointer.SetActive(true);
				aPointer.transform.position=new Vector3(-1.30f,-0.63f,0);
				aPointer.transform.rotation=Quaternion.Euler(new Vector3(0,180,90));
				break;
			}
		}
		cg.blocksRaycasts=false;
		goSelf=gameObject;
	}
	
	public void OnDrag(PointerEventData eventData) 
	{
		Vector3 worldPos;
        // Projects the mouse onto the parent's plane using the main camera. If the projection
        // fails, the element stays where it was.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(trRect.parent as RectTransform, Input.mousePosition, Camera.main, out worldPos))
        {
            trRect.position=worldPos;
        }
		
	}
	
	public void OnEndDrag(PointerEventData eventData)
	{
		if(aPointer)
			aPointer.SetActive(false);
		goSelf=null;
		StartCoroutine(LerpToInit());
		cg.blocksRaycasts=true;
	}
}
