/*
 * Acts as the hover and drop target for the spa tools dragged through ShowerScript, moving the
 * level through its stages. Hovering opens pop-ups or starts the shower timer. Leaving after long
 * enough clears foam and stains. Drops place cucumber slices or run the towel rub. Each stage sets
 * slots of SpaManager.progress and the static ShowerScript.currentActveItemID, which decides which
 * tool is enabled next.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class DropZoneSPA : MonoBehaviour,IPointerEnterHandler,IEventSystemHandler,IPointerExitHandler,IDropHandler  {
	
	public GameObject[] cucumber;
	public GameObject foamAnimation,soapFoam,shampooFoam,stainHair,stainFace;
	public GameObject faceDrop;
	/// <summary>
	/// Index of the next cucumber slice to show; it stops increasing at cucumber.Length.
	/// </summary>
	int i=0;
	public GameObject popUpSoap,popUpShampoo,rubbingTowel;
	float showerTimer,shampooTimer,soapTimer;
	public GameObject popUpTowel;
	bool isSoap,isShampoo,isDrops;
	float faceDropTimer;
	// Use this for initialization
	void Start () {
		// Infinity means not running. Infinity + 2 is never below Time.time, so each timed branch
		// in OnPointerExit stays off until its timer holds a real timestamp.
		showerTimer=Mathf.Infinity;
		shampooTimer=Mathf.Infinity;
		soapTimer=Mathf.Infinity;
		faceDropTimer=Mathf.Infinity;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void OnDrop(PointerEventData eventData)
	{
		if(ShowerScript.goSelf.name=="Towel"&&faceDrop.activeSelf)
		{
			StartCoroutine(Shake());
			return;
		}
		if(ShowerScript.goSelf.name=="Cucumber"&&i<cucumber.Length)
		{
			AudioHandler.ado.PlayerA(32);
			cucumber[i].SetActive(true);
			// The second slice (i == 1) completes the cucumber step; later slices only show.
			if(i==1)
			{
				SpaManager.progress[4]=true;
			}
			i++;
		}
	}
	/// <summary>
	/// Shows the rubbing towel for 2 seconds, then removes the face drop, enables item 5 and marks
	/// steps 2 and 3.
	/// </summary>
	IEnumerator Shake()
	{
		if(faceDrop.activeSelf)
		{
			rubbingTowel.SetActive(true);
			yield return new WaitForSeconds(2f);
			rubbingTowel.SetActive(false);
			Destroy(faceDrop);
			ShowerScript.currentActveItemID=5;
			SpaManager.progress[2]=true;
			SpaManager.progress[3]=true;
		}
		yield return null;
	}
	
	
	public void OnPointerEnter(PointerEventData eventData)
	{
		if(!ShowerScript.goSelf)
			return;
		if(ShowerScript.goSelf.name=="Soap")
		{
			popUpSoap.SetActive(true);
		}
		if(ShowerScript.goSelf.name=="P")
		{
			popUpTowel.SetActive(true);
		}
		if(ShowerScript.goSelf.name=="Shampoo")
		{
			popUpShampoo.SetActive(true);
		}
		if(ShowerScript.goSelf.name=="Shower")
		{
			// Records when the shower entered. OnPointerExit treats a stay longer than 2 seconds
			// as a rinse.
			showerTimer=Time.time;
		}
	}
	public void OnPointerExit(PointerEventData eventData)
	{
		if(soapTimer+2<Time.time)
		{
			soapFoam.SetActive(true);
			isSoap=true;
			SpaManager.progress[0]=true;
		}
		if(shampooTimer+2<Time.time)
		{
			isShampoo=true;
			shampooFoam.SetActive(true);
		}
		// Example: the shower enters at 10.0 and leaves at 12.5. Since 12.0 < 12.5, whichever foam
		// is showing is rinsed and the next item is enabled. Resetting the timer to Infinity stops
		// a later exit from rinsing again.
		if(showerTimer+2<Time.time)
		{
			if(soapFoam.activeSelf)
			{
				ShowerScript.currentActveItemID=2;
				soapFoam.SetActive(false);
				stainFace.SetActive(false);
				SpaManager.progress[0]=true;
				showerTimer=Mathf.Infinity;
			}
			if(shampooFoam.activeSelf)
			{
				ShowerScript.currentActveItemID=3;
				shampooFoam.SetActive(false);
				stainHair.SetActive(false);
				SpaManager.progress[1]=true;
				showerTimer=Mathf.Infinity;
			}
		}
		if(faceDropTimer+2<Time.time)
		{
			faceDrop.SetActive(true);
			ShowerScript.currentActveItemID=4;
			SpaManager.progress[3]=true;
		}
		foamAnimation.SetActive(false);
	}
}
