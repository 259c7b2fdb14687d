/*
 * Runs a grooming pop-up that keeps exactly one cat pose from go and one bar from bars visible at
 * a time. CombScript advances the poses through ActiveManagerCat and ActiveManagerBars, then calls
 * Start2, which marks ManagerSceneKittenCare.progress[3] and hides the pop-up after 1.4 s.
 */
using UnityEngine;

public class CombManager : MonoBehaviour {
	public GameObject[] go , bars;
	
	
	// Use this for initialization
	void Start () {
		AudioHandler.ado.PlayerA(13);
		ActiveManagerCat(0);
		// With fewer than eleven bars, index 10 matches none of them, so every bar is hidden.
		ActiveManagerBars(10);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!ManagerSceneKittenCare.isPopUp)DeActive();
		
	}

	public void Start2()
	{
		Invoke("DeActive", 1.4f);
		AudioHandler.ado.AnimateA(0);
		AudioHandler.ado.PlayerA(12);
		ManagerSceneKittenCare.progress[3] = true;
	}
	public void ActiveManagerCat(int ii)
	{
		for(int i = 0; i<= go.Length-1; i++)
		{
			if(i!=ii)
			{go[i].SetActive (false);}
			else if(i==ii){go[i].SetActive (true);}
		}
	}
	public void ActiveManagerBars(int ii)
	{
		for(int i = 0; i<= bars.Length-1; i++)
		{
			if(i!=ii)
			{bars[i].SetActive (false);}
			else if(i==ii){bars[i].SetActive (true);}
		}
	}


	void DeActive ()
	{
		ActiveManagerCat(0);
		ActiveManagerBars(10);
		gameObject.SetActive (false);
	}
}
