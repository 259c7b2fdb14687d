/*
 * Each frame, shows nonBlur or blur depending on gs.isDone. When all four static progress flags
 * are true, shows lvlComplete and saves levelAvailable=4.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour {

	public GameObject blur, nonBlur, lvlComplete;
	public GelScript gs; 
	public static bool[] progress;
	public static bool isPopUp = true;
	// Use this for initialization
	void Start () {
		progress = new bool[4];
	}
	
	// Update is called once per frame
	void Update () {
		if (gs.isDone) 
		{ nonBlur.SetActive(true);
			blur.SetActive(false);}
		else { blur.SetActive(true);
			nonBlur.SetActive(false);}
		foreach(bool p in progress)
		{if(!p)return;}

		lvlComplete.SetActive(true);

		PlayerPrefs.SetInt("levelAvailable", 4);
		PlayerPrefs.Save();
	}
}
