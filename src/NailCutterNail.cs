/*
 * A nail that, on the first pointer entry, reports to the parent NailCutterScript, falls and
 * disables itself 0.9 s later. OnDisable puts it back at its start position.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class NailCutterNail : MonoBehaviour , IPointerEnterHandler {
	private bool goOn;
	public Animator anim;
	Vector3 ori;
	NailCutterScript ncs;
	void Start () {
	
		goOn = false;
		ori = transform.position;
		ncs = transform.GetComponentInParent<NailCutterScript>();

	}
	void Update () {
		if(!goOn)return;
		// The target is always 2 units below the current position, so with t = 3·dt the nail keeps
		// falling at about 6 units/s.
		transform.position = Vector3.Lerp(transform.position
		                                  , transform.position-new Vector3(0, 2, 0)
		                                  , 3 * Time.deltaTime);
	}
	public void OnPointerEnter(PointerEventData eventData)
	{
		if(goOn)return;
		goOn = true;
		Invoke ("Entered", 0.9f);
		ncs.Progress ();
	}
	void Entered ()
	{
		gameObject.SetActive (false);

	}


	void OnDisable () {

		transform.position = ori;

	}

}
