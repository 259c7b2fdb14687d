/*
 * After a 2.5 s intro, steps upper and lower images through sprite stages while the pointer hovers
 * and loops a brushing sound; at the end it stops the sound, plays a finish sound and effect,
 * hides its grandparent and marks dentist task 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class ToothBrush : MonoBehaviour, IPointerEnterHandler,IPointerExitHandler {
	public Sprite[] upper;
	public Sprite[] lower;
	public Sprite[] brushFill;
	public Image upperImage,lowerImage,brush;
	private float time,referenceTime;
	public Animator anim;
	private bool complete;
	private bool isPasteReady;
	private bool isPlayOnce;
	private Transform bg;
	void Start () {
		complete = false;
		// The intro plays for 2.5 s; bg stays hidden and brushing stays blocked until EndIntro runs.
		anim.Play ("ToothBrushAnimation");
		Invoke ("EndIntro", 2.5f);
		bg = transform.parent;
		bg.gameObject.SetActive (false);
	}

	private void EndIntro(){

		anim.Play ("New State");
		brush.sprite = brushFill[0];
		isPasteReady = true;
		bg.gameObject.SetActive (true);
	}
	void Update () {

	}


	
	#region IPointerEnterHandler implementation
	
	public void OnPointerEnter (PointerEventData eventData)
	{	
		print ("BB"+"enter");
		// Hovers are ignored until EndIntro sets isPasteReady, and after completion.
		if (complete || !isPasteReady) {
			return;
		}
		print ("enter");
		// Looped so it lasts the whole hover; OnPointerExit and DeActive stop it.
		AudioHandler.ado.PlayerA (19,true);
		referenceTime = Time.time;
		InvokeRepeating ("SpriteChanger", 0, 0.02f);
	}

	void SpriteChanger()
	{
		time =Time.time;
		
		// If the pointer entered at 10 s, stage 1 shows until 11, stage 2 until 12, nothing
		// changes until 13, then stage 3 shows.
		if (time < referenceTime + 1) {		
			
			upperImage.sprite = upper[1];
			lowerImage.sprite = lower[1];
		}
		
		else if (time > referenceTime + 1 && time < referenceTime + 2) 
		{
			upperImage.sprite=upper[2];
			lowerImage.sprite=lower[2];
		}
		
		else if (time>referenceTime+3)
		{
			upperImage.sprite=upper[3];
			lowerImage.sprite=lower[3];
			// Stops new hovers from restarting, but this polling keeps running until exit and
			// calls Invoke again on each tick.
			complete=true;
			Invoke("DeActive",1.5f);
		}
	}


	void DeActive()
	{
		// DeActive can therefore run several times; this flag limits the sounds and the effect to
		// the first run.
		if (!isPlayOnce) {
			AudioHandler.ado.StopA();
			AudioHandler.ado.PlayerA(34);
			AudioHandler.ado.AnimateA(2);
			isPlayOnce = true; 
		}
		transform.parent.parent.gameObject.SetActive(false);
		DentistManager.progress [2] = true;
	}
	
	#endregion

	#region IPointerExitHandler implementation
	
	public void OnPointerExit (PointerEventData eventData)
	{
		CancelInvoke ("SpriteChanger");
		AudioHandler.ado.StopA ();
	}
	
	#endregion
}
