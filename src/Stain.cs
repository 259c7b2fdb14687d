/*
 * Fades a stain on hover and destroys it one second later, raising the popup's counter. On the
 * third removal it sets progress[3], plays sounds and disables the whole popup.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Stain : MonoBehaviour, IPointerEnterHandler {
float time;
	int i;
	PopUpCream popUp;
	// Use this for initialization
	void Start () {
		popUp = transform.root.GetComponent<PopUpCream>();
	}
	
	public void OnPointerEnter(PointerEventData eventData){

		// Each entry adds only one frame's delta, so the target alpha stays small, for example
		// about 0.016 at 60 fps.
		time+= Time.deltaTime;

		GetComponent<Image>().CrossFadeAlpha(time,1.0f,false);
		AudioHandler.ado.PlayerA(4);
			Invoke("Remove",1);
	}

	void Remove(){
		popUp.i+= 1;
		// Destroy is deferred to the end of the frame, so the lines below still run on this
		// object.
		Destroy(gameObject);
		if (popUp.i>=3)
		{ManagerScript.progress[3]=true;
			
			AudioHandler.ado.PlayerA(12);
			AudioHandler.ado.AnimateA(0, new Vector3(-11,0,0));
			AudioHandler.ado.AnimateA(0, new Vector3(11,0,0));
			transform.root.gameObject.SetActive(false);
		}
	}
}
