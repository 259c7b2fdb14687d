/*
 * Holds four shared task flags, cleared on start, and each frame shows the level-complete object
 * once all of them are true.
 */
using UnityEngine;

public class DentistManager : MonoBehaviour {

	public GameObject lvlCOmplete;
	public static bool[] progress;
	void Start () {
		progress = new bool[4];
	}
	
	void Update () {

		foreach(bool b in progress){

			if(!b)
				return;
		}
		lvlCOmplete.SetActive (true); 
		



	}
}
