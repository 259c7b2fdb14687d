/*
 * Runs the milk fill sequence on hover. Entering sets the static isFilled to block repeats, plays
 * the pour and moves the cap forward, then chains Invokes: milk2 after 1.1 s, cap reverse after
 * 0.9 s, filling after 0.9 s, and imageSet after 1.55 s, about 4.45 s in all. DropMe clears
 * isFilled when the milk is given to a kitten.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MilkPack : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {

	public Animator animFed, animPack;
	public FeederAnimations fddr;
	public GameObject fdCanvas;
	public static bool isFilled;
	bool st;
	// Use this for initialization

	void Start () {
		animFed.Play("New State");
		animPack.Play("New State");
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		if(isFilled)
		return;
		isFilled = true;
		
		animPack.Play("Milk");
		Invoke("Milk1", 1.1f);
		CapForward();
		
		// While a care popup is open, the feeder canvas stays hidden during the pour.
		if (ManagerScript.whilePopUp)
		{
			fdCanvas.SetActive(false);
		}
		
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		// Once filling has begun, exit changes nothing, so the canvas that imageSet shows is kept.
		if(isFilled)
		return;
		if (ManagerScript.whilePopUp) {
						fdCanvas.SetActive (false);
		}


	}

	public void Milk1() {
		animPack.Play("milk2");
		Invoke("CapRevers", 0.9f);
	}
	public void CapRevers() {
		animFed.Play("CapMovementReverse");
		Invoke("CapFill", 0.9f);
	}
	public void CapForward () {
		animFed.Play("CapMovement");
		
	}
	public void CapFill (){
		animFed.Play("Filling");
		Invoke("imageSet", 1.55f);
	}

	public void imageSet(){
		st = true;
		fddr.SetSprite();
		isFilled = true;
		fdCanvas.SetActive(isFilled);
	}

	public void DeActiveSetter() {
		fdCanvas.SetActive(false);
	}

	public void ResetState(){
		animFed.Play("New State");
	}
}
