/*
 * Receives drops of injection-level tools and advances the procedure according to which tool was
 * dropped on which target. The dragged tool comes from InjectionLevelDragDrop.selfID. This script
 * sets flags and the return delay on that tool's component, and moves the hint pointer through
 * InjectionLevelViewer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class InjectionDrop : MonoBehaviour, IEventSystemHandler ,IDropHandler  
{
	public string nameToReceiverFrom;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnDrop(PointerEventData eventData)
	{
		// An empty nameToReceiverFrom accepts any tool; otherwise only the tool with that exact
		// name is handled.
		if(!InjectionLevelDragDrop.selfID||nameToReceiverFrom!=""&&nameToReceiverFrom!=InjectionLevelDragDrop.selfID.name)
		{
			return;
		}
		switch(InjectionLevelDragDrop.selfID.name)
		{
			// The syringe is filled on the Injection target. It is emptied into DripDrop only if
			// already filled, which marks the Injector as drip-filled.
			case"InjectionPP":
				if(gameObject.name=="Injection")
				{
					if(InjectionLevelDragDrop.selfID)
					{
						// Holds the tool in place for 1.2 seconds before ResetPosition brings it
						// back.
						InjectionLevelDragDrop.selfID.GetComponent<InjectionLevelDragDrop>().delay=1.2f;
					}
					InjectionLevelViewer.selfID.SetPosition(new Vector3(1.49f,2.13f,90),new Vector3(0,180,125));
					InjectionLevelDragDrop.selfID.GetComponent<Animator>().Play("InjuctionPlunger");
					InjectionLevelDragDrop.selfID.GetComponent<InjectionLevelDragDrop>().isFilled=true;
				}
				if(gameObject.name=="DripDrop")
				{
					if(InjectionLevelDragDrop.selfID.GetComponent<InjectionLevelDragDrop>().isFilled)
					{
						InjectionLevelDragDrop.selfID.GetComponent<Animator>().Play("InjuctionPlungerR");
						InjectionLevelViewer.selfID.SetPosition(new Vector3(-0.55f,-2.25f,90),new Vector3(0,180,125));
						InjectionLevelDragDrop.selfID.GetComponent<InjectionLevelDragDrop>().delay=1.2f;
						InjectionLevelDragDrop.selfID.GetComponent<InjectionLevelDragDrop>().isFilled=false;
						GameObject.Find("Injector").GetComponent<InjectionLevelDragDrop>().isDripFilled=true;
					}
				}
			break;
			// The 1.5-second delay keeps the cotton in place during the 1.5-second Rubbing loop.
			case"Cotton":
				InjectionLevelDragDrop.selfID.GetComponent<InjectionLevelDragDrop>().delay=1.5f;
				StartCoroutine(InjectionLevelDragDrop.selfID.GetComponent<InjectionLevelDragDrop>().Rubbing());
				// Marks the Injector, found by name, as cleaned, which is one of the two
				// conditions SetNeedlePosition needs.
				GameObject.Find("Injector").GetComponent<InjectionLevelDragDrop>().isCleaned=true;
			break;
			case"Bandage":
				GameObject.Find("Injector").GetComponent<InjectionLevelDragDrop>().setBandage();
			break;
			case"Injector":
				InjectionLevelDragDrop.selfID.GetComponent<InjectionLevelDragDrop>().SetNeedlePosition();
			break;
		}
	}
}
