/*
 * Drags spa tools over the body and enables only the tool whose turn it is. The static
 * currentActveItemID names that turn. Update compares it with each tool's myID, and DropZoneSPA
 * moves it on as stages finish. While a tool is dragged, goSelf publishes it to DropZoneSPA, and
 * its optional spray and hint pointer are shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class ShowerScript : MonoBehaviour, IEventSystemHandler, IBeginDragHandler, IDragHandler, IEndDragHandler  
{
    public Vector3 Offset;
	public int myID;
    public static GameObject goSelf=null;
	RectTransform trRect;
	Vector3 initPosition;
	public Vector3 pPosition;
	float duration=1;
	CanvasGroup cg;
	public GameObject spray;
	Image image;
	iTweenAnimation iTAnim;
	public static int currentActveItemID;
	public GameObject aPointer;
	// Use this for initialization
	void Start () 
	{
		// Every instance sets the turn back to 1 when it starts.
		currentActveItemID=1;//soap
		trRect=transform as RectTransform;
		initPosition=trRect.position;
		// The CanvasGroup must already exist on the object, because it is fetched here, not added.
		cg=GetComponent<CanvasGroup>();
		image=GetComponent<Image>();
		iTAnim=GetComponent<iTweenAnimation>();
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		// Runs each frame, so a change of turn shows on the next frame. Other tools are greyed to
		// 25% and stop taking input.
		if(myID==currentActveItemID)
		{
			cg.interactable=true;
			cg.blocksRaycasts=true;
			if(image)
			{
				image.color=Color.white;
			}
			if(iTAnim)
			{
				iTAnim.enabled=true;
			}
		}
		else
		{
			cg.blocksRaycasts=false;
			cg.interactable=false;
			if(image)
			{
				image.color=new Color(0.25f,0.25f,0.25f,1);
			}
			if(iTAnim)
			{
				iTAnim.enabled=false;
			}
		}
	}
	 
	public void OnBeginDrag(PointerEventData eventData)
	{
		if(aPointer)
		{
			aPointer.transform.position=pPosition;
			aPointer.SetActive(true);
		}
		// Lets the drop zone under the tool receive pointer events during the drag.
		cg.blocksRaycasts=false;
		goSelf=gameObject;
		if(spray)
		{
			spray.SetActive(true);
		}
	}
	
	public void OnDrag(PointerEventData eventData) 
	{
		Vector3 worldPos;
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(trRect.parent as RectTransform,
			Input.mousePosition-Offset,
			Camera.main,
			out worldPos))
        {
            trRect.position=worldPos;
        }
		
	}
	
	public void OnEndDrag(PointerEventData eventData)
	{
		// Cleared before the return slide, so DropZoneSPA's hover checks ignore the tool once it
		// is released.
		goSelf=null;
		if(spray)
		{
			spray.SetActive(false);
		}
		StartCoroutine(LerpToInit());
		cg.blocksRaycasts=true;
		if(aPointer)
		{
			aPointer.SetActive(false);
		}
	}
	
	 IEnumerator LerpToInit()
	 {
		float elapsed=0;
		while(elapsed<duration)
		{
			// The lerp factor rises from 0 to 1 over duration seconds, so the return eases out.
			trRect.position=Vector3.Lerp(trRect.position,initPosition,elapsed/duration);
			yield return null;
			elapsed+=Time.deltaTime;
		}
	 }
}
