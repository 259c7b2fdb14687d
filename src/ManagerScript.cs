/*
 * Tracks kitCare level progress in statics. Start allocates four progress flags and sets
 * completionDone to 1, and Update shows the completion object once every flag is true. Other
 * scripts set the flags: ToyDisplay sets 1, a milk drop in DropMe sets 2, and Stain sets 3.
 */
using UnityEngine;

public class ManagerScript : MonoBehaviour {
    	public GameObject toyMenu, lvlComplete;

	public Sprite[] text2D;
		public static int ToyID;
		public static bool whilePopUp = false;
		public static int completionDone;
		public static Transform iDKitten;
		public static bool[] progress;
		GameObject[] tPoints;
		bool CallOnce;
	// Use this for initialization
	void Start () {
	// Statics are reset here on each scene start; writes to progress before this Start runs would
	// find it null.
	progress = new bool[4];
        completionDone = 1;

        tPoints = GameObject.FindGameObjectsWithTag("Toy");
	}
	
	// Update is called once per frame
	void Update () {

            if (completionDone >= 4 && !CallOnce) {
                CallOnce = true;
            }
		//Completed level
		foreach(bool p in progress){
			// Returning on the first false flag keeps lvlComplete hidden. Once all four are true,
			// SetActive(true) repeats every frame.
			if (p ==false){
				return;
			}
		}

		lvlComplete.SetActive(true);

	}

	public void PopUpDiaper(){
		whilePopUp = true;
	}

	public void PopUpToy(){

		toyMenu.SetActive(true);
		whilePopUp = true;
	}

	public void PopUpCream(){
		
	
	}

	public void ToyDisplay(int id){
		progress[1]= true;		
		// Puts text2D[id] on the "Toy" child of the kitten that DropMe recorded when the toy
		// basket was dropped.
		iDKitten.Find("Toy").GetComponent<SpriteRenderer>().sprite = text2D[id];
		AudioHandler.ado.PlayerA(7);
	}


}
