/*
 * Plays the animator only while the pointer is over the object. At start and on exit, speed 0
 * freezes it on its current frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SteshoSSS :MonoBehaviour, IPointerEnterHandler, IPointerExitHandler 
{
	public Animator anim;
	void Start () {
		anim.speed = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	public  void OnPointerEnter(PointerEventData eventData)
	{
		anim.speed = 1;
		
	}
	public void OnPointerExit(PointerEventData eventData)
	{
		anim.speed = 0;
		
	}
}
