/*
 * Runs a popup in which four child pieces, found by name, are tapped one by one. A tap turns the
 * hit piece's local rotation to (0, 180, 0) over tt seconds, then disables its collider and counts
 * it. After the fourth piece it plays sounds and animations, sets progress slot 0, sets DP on the
 * KittenAnimation of iD and closes the popup. Update hides the object whenever
 * ManagerScript.whilePopUp is false.
 */
using UnityEngine;
using System.Collections;

public class DiaperScript : MonoBehaviour {
	public Transform iD;

	private GameObject dTL;
	private GameObject dTR;
	private GameObject dBL;
	private GameObject dBR;

	private int count;
	public float speed = 2.5f;
	public float tt = 0.5f;


	void Start(){
		dTL = transform.Find("diaperTL").gameObject;
		dTR = transform.Find("diaperTR").gameObject;
		dBL = transform.Find("diaperBL").gameObject;
		dBR = transform.Find("diaperBR").gameObject;
	}

	void Update(){
		if(ManagerScript.whilePopUp == false) this.gameObject.SetActive(false);

		if(Input.GetButtonDown("Fire1")){
			//Rotation of DIAPER
			Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Collider2D hit = Physics2D.OverlapPoint(touchPos);
			// Any collider whose name contains "diaper" qualifies, not only the four children
			// found in Start.
			if(hit != null && hit.name.Contains("diaper")) {

				Vector3 angles = hit.transform.localEulerAngles;
				StartCoroutine(RotateDiaper (angles, new Vector3(0, 180, 0), hit.transform));
			}	
		}
	}

	IEnumerator RotateDiaper(Vector3 from, Vector3 to, Transform obj){
		// The loop stops once i/tt exceeds 1, so the last factor applied is at most 1. With tt =
		// 0.5 at 60 fps this is about 31 frames. With tt = 0, 0/0 is NaN and the loop body never
		// runs.
		for (float i = 0; i / tt <= 1; i += Time.deltaTime) {
			obj.localEulerAngles = Vector3.Lerp(from , to, i/tt);
			yield return new WaitForSeconds(0);
		}
		AudioHandler.ado.PlayerA(15);
		// With the collider off, OverlapPoint no longer finds this piece on later taps.
		obj.collider2D.enabled = false;
		count++;	
		// Uses an exact match, so the completion branch runs on the fourth finished turn.
		if(count == 4){
			AudioHandler.ado.PlayerA(35);
			AudioHandler.ado.AnimateA(3, new Vector3(-11, 0, 0));
			AudioHandler.ado.AnimateA(3, new Vector3(11, 0, 0));
			ManagerScript.progress[0] = true;
			iD.GetComponent<KittenAnimation>().DP = true;
			ManagerScript.whilePopUp = false;
			this.gameObject.SetActive(false);
		}
	}
}
