/*
 * Fills a foam image while the pointer hovers, then lets water finish the brushing step. Entering
 * starts FillFoam every 0.02 seconds, and leaving before the foam is full stops it. Complete,
 * called by a drop here or by DropHappyTeeth when water enters, sets DropHappyTeeth.progress[0]
 * only after the foam is full.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class HappyTeethBrushing :MonoBehaviour, IPointerEnterHandler,IEventSystemHandler,IPointerExitHandler,IDropHandler 
{
	public Image selImage;
	float totalTime=3;
	float timeSpent;
	public GameObject brush;
	bool isFoamFull;
	public GameObject aPointer;
	// Use this for initialization
	void Start () {
		totalTime=3;
		timeSpent=0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnEnable()
	{
		isFoamFull=false;
		timeSpent=0;
		brush.SetActive(true);
		// Makes this object's own image fully transparent each time it is enabled.
		GetComponent<Image>().color=new Color(1,1,1,0);
	}
	
	public void OnPointerEnter(PointerEventData eventData)
	{
		InvokeRepeating("FillFoam",0,0.02f);
		{
			if(brush.activeSelf)
			{
				AudioHandler.ado.PlayerA(19,true);
			}
		}
	}
	void  FillFoam()
	{
		// Once alpha reaches 1, the brush hides, the sound stops and the hint pointer moves to its
		// next spot.
		if(isFoamFull||selImage.color.a>=1)
		{
			brush.SetActive(false);
			AudioHandler.ado.StopA();
			isFoamFull=true;
			if(isFoamFull)
			{
				aPointer.SetActive(true);
				aPointer.transform.position=new Vector3(1.87f,-2.06f,0);
				aPointer.transform.rotation=Quaternion.Euler(new Vector3(0,180,127));
			}
			else
			{
				aPointer.SetActive(false);
			}
			return;
		}
		// Alpha is timeSpent / totalTime, and timeSpent grows by the frame delta. With totalTime
		// 3, the foam is full after about 3 seconds of hovering.
		selImage.color=new Color(1,1,1,timeSpent/totalTime);
		timeSpent+=Time.deltaTime;
	}
	void OnDisable()
	{
		aPointer.SetActive(false);
		CancelInvoke();
	}
	public void OnPointerExit(PointerEventData eventData)
	{
		
		// Once the foam is full, leaving does not cancel the repeating call.
		if(selImage.color.a==1)
			return;
		CancelInvoke();
		AudioHandler.ado.StopA();
	}
	public void Complete()
	{
		if(!isFoamFull)
			return;
		DropHappyTeeth.progress[0]=true;
		transform.parent.parent.gameObject.SetActive(false);
	}
	public void OnDrop(PointerEventData eventData)
	{
		Complete();
	}
}
