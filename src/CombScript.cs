/*
 * While the pointer stays over this object, Handle polls every 0.018 s and moves the parent
 * CombManager through cat poses 1, 2 and 3 as time passes. Leaving cancels the polling. Reaching
 * pose 3 schedules DeActive, which passes control back through cm.Start2.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CombScript : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
	
	float timer;
	CombManager cm;
	bool done;
	void Start()
	{
		done = false;
		cm = transform.GetComponentInParent<CombManager>();
		timer = 0;
	}
	
	public  void OnPointerEnter(PointerEventData eventData)
	{
		timer = Time.time;
			InvokeRepeating ("Handle", 0, 0.018f);
			AudioHandler.ado.PlayerA(19, true);
		
	}

	void Handle()
	{
		print("mememe");
		if(done)return;
		// The timer is set on each entry, so a pointer entering at t=10 switches poses at 11.5, 13
		// and 14 s.
		if(Time.time >= timer +1.5f && Time.time < timer +3){cm.ActiveManagerCat(1); cm.ActiveManagerBars(0); print("1");}
		if(Time.time >= timer +3 && Time.time < timer +4){cm.ActiveManagerCat(2); cm.ActiveManagerBars(1) ; print("2");}
		if(Time.time >= timer +4)
		{
			cm.ActiveManagerCat(3) ; cm.ActiveManagerBars(2);
			done = true;
			Invoke("DeActive", 0.9f);
			print("3");
		}
		print("mememeComplete");
	}
	void DeActive()
	{
		
		done = false;
		CancelInvoke();
		AudioHandler.ado.StopA();
		cm.Start2();

	}
	public  void OnPointerExit(PointerEventData eventData)
	{
		CancelInvoke("Handle");
		AudioHandler.ado.StopA();
	}
}
