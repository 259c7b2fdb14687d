/*
 * Accepts a dropped filled syringe and runs a timed chain: the syringe plays its reverse fill, 1.5
 * s later the centrifuge spins, and 2 s after that a popup, a sound and progress[1] follow; 3 s
 * later the syringe and popup hide and the image gets spriteE.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;



public class Centrifuge : MonoBehaviour,IDropHandler, IPointerClickHandler{
	public Animator animSelf, animInjection;
	public GameObject PopUp;
	public Sprite spriteE; 
	public Image img;
	// Use this for initialization
	void Start () {
		// Overwrites any animSelf set in the inspector with this object's own Animator.
		animSelf = transform.GetComponent<Animator>();
	
	}


	public void OnDrop(PointerEventData eventData){
		if (!InjectionScript.isFilled)
			return;
		
	animInjection.gameObject.SetActive(true);

	 animInjection.Play("InjetionFillReverse");
		Invoke("Stop11",1.5f);
	

	// Clearing the flag at drop time makes later drops return early until the syringe is filled
	// again.
	InjectionScript.isFilled = false;

	}

	public void OnPointerClick(PointerEventData eventData){

	}

	public void Stop11(){
		animSelf.Play("Centrifuge");
		Invoke("Stop22",2);
	}

	public void Stop22(){
		animSelf.Play("default");
		if (PopUp)
		PopUp.SetActive(true);
		AudioHandler.ado.PlayerA(5, false);

		Invoke("DeActive", 3);
		SceneManager.progress[1] = true;	
	}

	void DeActive(){
		animInjection.gameObject.SetActive(false);
	
		img.sprite = spriteE;
		PopUp.SetActive(false);


	
	}

	}
