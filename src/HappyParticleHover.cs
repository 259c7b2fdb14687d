/*
 * Makes a particle slide away once the pointer touches it, and counts touches in a static counter
 * shared by all instances. When a slide ends with four or more counted, slot 1 of
 * DropHappyTeeth.progress is set and the great-grandparent object is hidden.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
public class HappyParticleHover : MonoBehaviour,IPointerEnterHandler {
	
	public static int done;
	public RectTransform trRect;
	Vector3 initPosition;
	float duration=1;
	bool isHovered;
	void Start () {
		initPosition=new Vector3(0,-200,0);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnEnable()
	{
		// Enabling any instance resets the shared count to zero.
		done = 0;
		isHovered = false;
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		if(isHovered)return;
		isHovered = true;
		StartCoroutine(LerpToInit());
	}
    
	IEnumerator LerpToInit()
	 {
		float elapsed=0;
		done++;
		AudioHandler.ado.PlayerA(33);
		while(elapsed<duration)
		{
			trRect.localPosition=Vector3.Lerp(trRect.localPosition,initPosition,elapsed/duration);
			yield return null;
			elapsed+=Time.deltaTime;
		}
		// The counter is raised at the start of a slide but checked at its end, so any slide
		// finishing after the fourth touch triggers completion.
		if(done>=4)
		{
			DropHappyTeeth.progress[1]=true;
			transform.parent.parent.parent.gameObject.SetActive(false);
			AudioHandler.ado.AnimateA(4,Vector3.zero);
			AudioHandler.ado.PlayerA(0);
		}
	 }
}
