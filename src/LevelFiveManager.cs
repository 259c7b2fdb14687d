/*
 * Dresses a character with glasses, shoes and a scarf. Each fSet method puts the chosen sprite on
 * its Image at full opacity, plays a sound, spawns starEffect and sets one of three progress
 * flags. In scene 7, the same choices also set LevelFiveSecondManager.progress. Menus and nails
 * are exclusive groups, where at most one object is active at a time.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFiveManager : MonoBehaviour 
{

	public Sprite [] sGlasses, sShoes, sScarf;
	public GameObject[] Menus ,nails;
	public Transform iGlasses, iShoes, iScarf;
	Color clr;
	public GameObject starEffect, lvlComplete;
	public static bool isPopUp;
	public static bool[] progress;
	// Use this for initialization
	void Start ()
	{
		clr = Color.white;
		clr.a = 1;
		// progress is static, so each Start gives it a fresh array and flags from an earlier load
		// of the scene start cleared.
		progress = new bool[3];
		// Index 10 hides every menu unless Menus has more than ten entries.
		ActiveManagerCat(10);
	}
	
	// Update is called once per frame
	void Update () 
	{foreach(bool p in progress)
		{if(!p)return;}
		
		// Once all three flags are true, this runs every frame, so lvlComplete is re-activated and
		// PlayerPrefs is saved on every frame after that.
		lvlComplete.SetActive(true);
		PlayerPrefs.SetInt("levelAvailable", 2);
		PlayerPrefs.Save();
	}

	public void MenuSelection (int ii)
	{
	}


	public void fSetGlasses(int ii)
	{
		AudioHandler.ado.PlayerA(7);
		progress[0] = true;
		if(Application.loadedLevel==7)LevelFiveSecondManager.progress[0] = true;
		iGlasses.GetComponent<Image>().sprite = sGlasses[ii];
		iGlasses.GetComponent<Image>().color = clr;
		Instantiate(starEffect, iGlasses.transform.position, Quaternion.identity);

	}

	public void fSetShoes(int ii)
	{
		AudioHandler.ado.PlayerA(7);
		progress[1] = true;
		if(Application.loadedLevel==7)LevelFiveSecondManager.progress[1] = true;
		iShoes.GetComponent<Image>().sprite = sShoes[ii];
		iShoes.GetComponent<Image>().color = clr;
		Instantiate(starEffect, iShoes.transform.position, Quaternion.identity);

	}
	
	public void fSetScarf(int ii)
	{
		AudioHandler.ado.PlayerA(7);
		progress[2] = true;
		if(Application.loadedLevel==7)LevelFiveSecondManager.progress[2] = true;
		iScarf.GetComponent<Image>().sprite = sScarf[ii];
		iScarf.GetComponent<Image>().color = clr;
		Instantiate(starEffect, iScarf.transform.position, Quaternion.identity);
	}

	public void fNailSelect(int ii)
	{
		LevelFiveSecondManager.progress[0] = true;
		ActiveManagerNails(ii);
	}
	public void ActiveManagerCat(int ii)
	{
		for(int i = 0; i<= Menus.Length-1; i++)
		{
			if(i!=ii)
			{Menus[i].SetActive (false);}
			else if(i==ii){Menus[i].SetActive (true);}
		}
	}
	public void ActiveManagerNails(int ii)
	{
		for(int i = 0; i<= nails.Length-1; i++)
		{
			if(i!=ii)
			{nails[i].SetActive (false);}
			else if(i==ii){nails[i].SetActive (true);}
		}
	}
	
}
