/*
 * Tracks a three-step tooth-care level and acts as the drop target for draggable tools. It learns
 * which tool is over it from the static object that HappyDragAble sets while dragging. Slot 0 of
 * the shared progress array is set by HappyTeethBrushing.Complete, slot 1 by HappyParticleHover
 * and slot 2 here after the mouthwash delay. Once all three are true, progress is saved and the
 * level-complete object is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class DropHappyTeeth : MonoBehaviour,IPointerEnterHandler,IEventSystemHandler,IDropHandler  {
	public GameObject flossPop;
	public GameObject brushPop;
	public GameObject brushAnim;
	public GameObject foamOBJ;
	public GameObject mouthWash;
	public GameObject lvlComplete;
	public GameObject aPointer;
	public static bool[] progress;
	// Use this for initialization
	void Start () {
		// Recreated all false each time Start runs, so a restarted level begins with no steps
		// done.
		progress = new bool[3];
	}
	
	// Update is called once per frame
	void Update () {
		// Any false slot ends the frame early. Once all are true, this block repeats every frame
		// and rewrites the same PlayerPrefs value.
		foreach(bool p in progress)
		{
			if(!p)
				return;
		}
		PlayerPrefs.SetInt("levelAvailable", 1);
		PlayerPrefs.Save();
		lvlComplete.SetActive(true);
	}
  
	

	
	public void OnDrop(PointerEventData eventData)
	{
	}
    
	public void OnPointerEnter(PointerEventData eventData)
	{
		if(!HappyDragAble.goSelf)
			return;
		switch(HappyDragAble.goSelf.name)
		{
			case "Water":
				foamOBJ.GetComponent<HappyTeethBrushing>().Complete();
			break;
			case "Floss":
				flossPop.SetActive(true);
				break;
			case "MouthWash":
				mouthWash.SetActive(true);
				// The mouthwash object stays visible for 4 seconds before MouthWashDone marks the
				// step and hides it.
				Invoke("MouthWashDone",4);
			break;
			case "Brush":break;
				
		}
	}
	public void BrushClick()
	{
		brushAnim.GetComponent<Animator>().Play("HappyTeethBrushPasteAnimation");
		Invoke("ShowBrushPopUp",3);
	}
	void ShowBrushPopUp()
	{
		brushPop.SetActive(true);
		brushAnim.GetComponent<Animator>().Play("New State");
	}
	void MouthWashDone()
	{
		progress[2]=true;
		AudioHandler.ado.AnimateA(2,new Vector3(0,-3,0));
		AudioHandler.ado.AnimateA(2,new Vector3(-2.2f,-2,0));
		AudioHandler.ado.AnimateA(2,new Vector3(2f,-1.5f,0));
		AudioHandler.ado.PlayerA(34);
		mouthWash.SetActive(false);
	}
}
