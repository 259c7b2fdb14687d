/*
 * Drags injection-level tools and returns them to their start, while carrying the flags that order
 * the procedure. The dragged object is published in the static selfID for InjectionDrop, whose
 * drops set delay and the isFilled, isCleaned, isDripFilled and isSetOnArm flags. The Injector
 * must be cleaned and drip-filled before it goes on the arm, and only then can it be bandaged.
 * Every drag end starts ResetPosition, which waits delay seconds, slides the tool back and resets
 * delay to zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class InjectionLevelDragDrop : MonoBehaviour, IEventSystemHandler, IBeginDragHandler, IDragHandler, IEndDragHandler  
{
	public Vector3 Offset;
	public bool isFilled=false,isCleaned=false,isDripFilled=false;
	public bool isDragAble=true;
    private Vector3 initPosition;
	RectTransform trRect;
	public bool isSetOnArm=false;
	public GameObject bandage;
	CanvasGroup cg;
	public GameObject lvlComplete;
	public float delay=1.2f;
    // Start is called before the first frame update
    void Start()
    {
		// Zeroes delay so a plain drag returns at once, and clears the shared selfID.
		delay=0;
		cg=gameObject.AddComponent<CanvasGroup>();
		trRect=transform as RectTransform;
		initPosition=trRect.position;
		selfID=null;
    }

    // Update is called once per frame
    void Update()
    {
	}
	
	public void NowDragAble()
	{
		InjectionLevelViewer.selfID.SetPosition(new Vector3(-1.62f,-1.72f,80),new Vector3(0,0,125));
		if(!isDragAble)
			isDragAble=true;
		else
			GetComponent<Animator>().Play("New State");
	}
	
	public static GameObject selfID;
	public GameObject aPointer;
	public void OnBeginDrag(PointerEventData eventData)
	{
		if(!isDragAble)
			return;
		selfID=gameObject;
		if(gameObject.name=="Cotton")
		{
			InjectionLevelViewer.selfID.SetPosition(new Vector3(-2.09f,-1.31f,90),new Vector3(0,180,125));
		}
		if(gameObject.name=="Injector"&&isCleaned)
		{
			InjectionLevelViewer.selfID.SetPosition(new Vector3(-2f,-1.5f,90),new Vector3(0,180,125));
		}
		// The bandage moves the hint only once the Injector, found by name, is on the arm.
		if(gameObject.name=="Bandage"&&GameObject.Find("Injector").GetComponent<InjectionLevelDragDrop>().isSetOnArm)
		{
			InjectionLevelViewer.selfID.SetPosition(new Vector3(-2f,-1.5f,90),new Vector3(0,180,125));
		}
		cg.blocksRaycasts=false;
	}
	
	public void OnDrag(PointerEventData eventData) 
	{
		if(!isDragAble)
			return;
		Vector3 worldPos;
        // Offset is subtracted from the mouse position, so the tool sits displaced from the
        // cursor.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(trRect.parent as RectTransform, Input.mousePosition-Offset, Camera.main, out worldPos))
        {
            trRect.position=worldPos;
        }
		
	}
	
	public void OnEndDrag(PointerEventData eventData)
	{
		StartCoroutine(ResetPosition());
	}
	
	
	public IEnumerator ResetPosition()
	{
		// delay is read here, at drag end. Unity's input module sends drop before end-drag, so a
		// delay set by a drop (for example 5 seconds from SetNeedlePosition) holds the tool in
		// place first.
		yield return new WaitForSeconds(delay);
		
		float tt=0;

		// tt grows by frame time and doubles as the lerp factor, so each frame closes a growing
		// share of the gap and the move ends after about one second.
		while(tt<=1)
		{
			trRect.position=Vector3.Lerp(trRect.position,initPosition,tt);
			yield return null;
			tt+=Time.deltaTime;
			if(gameObject.name=="Injector")
			{
				// The Injector hides its bandaged-arm child on every frame of its return.
				GameObject go=gameObject.transform.Find("BandageArm").gameObject;
				if(go)
				{
					go.SetActive(false);
				}
			}
		}
		// Reset to zero so the next drag returns without waiting.
		delay=0f;
		cg.blocksRaycasts=true;
		if(lvlComplete)
		{
			lvlComplete.SetActive(true);
			aPointer.SetActive(false);
		}
	}
	public IEnumerator Rubbing()
	{
		float tt=0;
		trRect.localPosition=new Vector3(-101,-108,0);
		AudioHandler.ado.PlayerA(4);
		while(tt<=1.5f)
		{
			// Each frame, y shifts by PingPong(time, 0.14) - 0.07, which lies in -0.07..0.07,
			// giving a wobble for 1.5 seconds.
			trRect.position=new Vector3(trRect.position.x,pingpong(trRect.position.y-0.07f,trRect.position.y+0.07f),trRect.position.z);
			yield return null;
			tt+=Time.deltaTime;
			isCleaned=true;
		}
		isCleaned=true;
		InjectionLevelViewer.selfID.SetPosition(new Vector3(1.51f,-2.18f,90),new Vector3(0,180,125));
	}
	
	public void SetNeedlePosition()
	{
		// Needs both the cleaning and the drip fill, and consumes both. Setting isSetOnArm opens
		// the bandage step, and the 5-second delay keeps the needle on the arm.
		if(isCleaned&&isDripFilled)
		{
			InjectionLevelViewer.selfID.SetPosition(new Vector3(0.61f,-2.5f,90),new Vector3(0,180,125));
			trRect.localPosition=new Vector3(-76,-114.7f,0);
			delay=5f;
			isCleaned=false;
			isDripFilled=false;
			isSetOnArm=true;
		}
	}
	
	public void setBandage()
	{
		// Runs once per needle placement, since it clears isSetOnArm.
		if(isSetOnArm)
		{
			bandage.SetActive(true);
			isSetOnArm=false;
		}
	}
	
	private float pingpong(float min ,float max)
	{
		// Maps time onto min..max. For example, with min 1 and max 1.14, time 0.05 gives 1.05.
		return Mathf.PingPong(Time.time,max-min)+min;
	}
}
