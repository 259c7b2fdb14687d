/*
 * On drop, sends the dragged item back to its start after a 3 s pause, running the return on this
 * target.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class NoseJobDrop : MonoBehaviour, IDropHandler {

	void Start () {
	
	}
	
	void Update () {
	
	}

	#region Implemented Interfaces

	public void OnDrop (PointerEventData eventData)
	{
        StartCoroutine(NoseJobDrag.selfID.GetComponent<NoseJobDrag>().MoveToInitialPosition(3f));
    }


	#endregion
}
