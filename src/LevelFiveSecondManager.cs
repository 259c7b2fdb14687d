using UnityEngine;

public class LevelFiveSecondManager : MonoBehaviour {
	
	public static bool[] progress;
	
	public GameObject levelComplete;
	// Use this for initialization
	void Start () {
		
		progress=new bool[3];
	}
	
	// Update is called once per frame
	void Update () 
	{
		foreach(bool p in progress)
		{
			if(!p)
				return;
		}
		levelComplete.SetActive(true);
	}
}
