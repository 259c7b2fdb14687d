using UnityEngine;
using UnityEngine.UI;

public class SpaManager : MonoBehaviour {
	
	public static bool[] progress;
	public GameObject lvlComplete;
	// Use this for initialization
	void Start () {
		progress=new bool[5];
	}
	
	// Update is called once per frame
	void Update () 
	{
		foreach(bool p in progress)
		{
			if(!p)
				return;
		}
		lvlComplete.SetActive(true);
		
		PlayerPrefs.SetInt("levelAvailable",1);
		PlayerPrefs.Save();
	}
}
