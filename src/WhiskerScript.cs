/*
 * A bent whisker. Pointer entry starts a 0.02 s timer. An exit after that swaps in
 * counterPartStraight, advances the parent WhiskerManager and hides this whisker. OnEnable
 * restores the bent state whenever the whisker is shown again.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class WhiskerScript : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler 
{
	
	public GameObject  counterPartStraight;
	WhiskerManager wm;

	float timer;
	// Use this for initialization
	public void Start () 
	{
		gameObject.SetActive(true);
		counterPartStraight.SetActive(false);
		wm = transform.GetComponentInParent<WhiskerManager>();
	}

	void OnEnable()
	{
		gameObject.SetActive(true);
		counterPartStraight.SetActive(false);
	}
	// Update is called once per frame
	void Update () {
		
	}

	public void OnPointerEnter(PointerEventData eventData)
	{

		timer = Time.time + 0.02f;
	}
	public void OnPointerExit(PointerEventData eventData)
	{
		AudioHandler.ado.PlayerA(16);
	// An exit within 0.02 s of entry still plays the sound but does not count.
	if (Time.time >= timer)
		{
				if(counterPartStraight)	counterPartStraight.SetActive(true);
				wm.Index ++;
				wm.UpdateBars();
				gameObject.SetActive(false);
		}
	}
}
