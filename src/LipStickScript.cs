/*
 * Steps an upper image and a bar through sprite stages while the pointer hovers by polling the
 * elapsed hover time, and after the last stage marks kitten-care task 2 and hides its parent.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class LipStickScript : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler {
public Sprite[] upper;
	public Sprite[] bar;
	public Image upperImage,barImage;
	private float time,referenceTime;
	void Start () {
		
	}
	
	void Update () {

	}
	
	#region IPointerEnterHandler implementation


	
	public void OnPointerEnter (PointerEventData eventData)
	{	
		print ("BB"+"enter");
		print ("enter");
		referenceTime = Time.time;
		// Polls every 0.02 s while the pointer stays; each new entry resets referenceTime.
		InvokeRepeating ("SpriteChanger", 0, 0.02f);
	}

	void SpriteChanger()
	{
		time =Time.time;
		
		// If the pointer entered at 10 s, 10.5 shows stage 1, 11.5 shows stage 2, 12.5 leaves
		// stage 2 in place, and past 13 shows stage 3.
		if (time < referenceTime + 1) {		
			
			upperImage.sprite = upper[1];
			barImage.sprite = bar[1];
		}
		
		else if (time > referenceTime + 1 && time < referenceTime + 2) 
		{
			barImage.sprite=bar[2];
			upperImage.sprite=upper[2];
		}
		
		else if (time>referenceTime+3)
		{
			upperImage.sprite=upper[3];
			barImage.sprite=bar[3];
			// This is scheduled again on each tick past 3 s while the pointer stays.
			Invoke("DeActive",1.5f);
		}
	}

	void DeActive()
	{
		ManagerSceneKittenCare.progress [2] = true;
		transform.parent.gameObject.SetActive(false);
	}
	

	#endregion
	
	#region IPointerExitHandler implementation
	
	public void OnPointerExit (PointerEventData eventData)
	{
		CancelInvoke ("SpriteChanger");
	}
	
#endregion

	
}
