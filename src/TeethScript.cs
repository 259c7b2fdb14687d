/*
 * Hovering a tooth plays a wrench animation and, after about 2 s, makes it fall once, then reveals
 * its final image and counterpart; a shared count of fallen teeth marks dentist task 3 when it
 * reaches two.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.EventSystems;
public class TeethScript : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler {

	public Animator anim;
	public GameObject CounterPart;
	public Image tUpperFinal;
	public static int done=0;
	bool isFalling;
	void Start () {
		done = 0;

	}
	
	void Update () {

		if (done >= 2) {

			DentistManager.progress[3]=true;
			AudioHandler.ado.PlayerA(0);
			AudioHandler.ado.AnimateA(3,new Vector3(-2.2f,0,0));
			AudioHandler.ado.AnimateA(3,new Vector3(2.2f,0,0));
			transform.parent.parent.gameObject.SetActive(false);
		}

	}


	#region IPointerEnterHandler implementation

	public void OnPointerEnter (PointerEventData eventData)
	{

		anim.Play ("Rench");
		// The animation replays on every entry, but only the first entry starts a fall; leaving
		// never cancels it.
		if (isFalling) return;
		isFalling = true;
		StartCoroutine (WaitAndFall ());



	}

	IEnumerator WaitAndFall(){
		
		yield return new WaitForSeconds(1.99f);
		StartCoroutine (Fall());

	}
	
	IEnumerator Fall(){
	
		
		float time = 0;
		while (time <= 1.5f) {
			time+=Time.deltaTime;
			// Each frame moves the tooth down 5 × deltaTime × 100 units, about 500 units a second,
			// or roughly 750 over the 1.5 s.
			transform.localPosition = Vector3.Lerp (transform.localPosition, transform.localPosition - new Vector3 (0, 100, 0), Time.deltaTime * 5);
			yield return null;
		}
		tUpperFinal.color=Color.white;
		// Each tooth falls once, so each adds one.
		done ++;
		print ("done\t"+done);
		CounterPart.SetActive (true);
		

	}

	#endregion

	#region IPointerExitHandler implementation

	public void OnPointerExit (PointerEventData eventData)
	{
		anim.Play ("New State");
	}

	#endregion


}
