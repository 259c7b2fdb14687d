/*
 * Tracks five care tasks in the static progress array. The whisker pop-up sets slot 0 and the comb
 * pop-up sets slot 3. This class sets slot 1 when food is sent to Mouth and slot 4 when a ribbon
 * is placed. When all five are set, lvlComplete appears and levelAvailable becomes 3.
 */
using UnityEngine;
using System.Collections.Generic;
public class ManagerSceneKittenCare : MonoBehaviour {
	public Transform Mouth, ribbon;
	int indexFood;
	public GameObject[] FooedItems, RibbonPrefabs;
	List <GameObject> foodClone, RibbonClone;
	public static bool isPopUp;
	public GameObject lvlComplete;
	public static bool[] progress;
	// Use this for initialization
	void Start () 
	{

		progress = new bool[5];
		RibbonClone = new List<GameObject>();
	}
	void Update()
	{
		foreach(bool p in progress)
		{if(!p)return;}
		
		lvlComplete.SetActive(true);
		PlayerPrefs.SetInt("levelAvailable", 3);
		PlayerPrefs.Save();
	}
	public void SetIndexFood(int i)
	{
		if(i==-1)return;
		AudioHandler.ado.PlayerA(2);
		// Spawn height drops one unit per index: i=0 spawns at y=3 and i=2 at y=1.
		GameObject a = Instantiate(FooedItems[i], new Vector3(-2, 3-i, 0), Quaternion.identity) as GameObject;
		a.transform.GetComponent<FoodMove>().MoveTo = Mouth;
		a.transform.GetComponent<FoodMove>().DeActivate();

		progress[1] = true;
		
	}
	public void Ribbon(int i)
	{
		if(i==-1)return;
		AudioHandler.ado.PlayerA(2);
		progress[4] = true;
		// Earlier ribbons are only hidden, not destroyed, so only the latest one shows.
		foreach(GameObject go in RibbonClone)
		{
			go.SetActive(false);
		}
		GameObject a = Instantiate(RibbonPrefabs[i], new Vector3(-2, 3-i, 0), Quaternion.identity) as GameObject;
		a.transform.GetComponent<FoodMove>().MoveTo = ribbon;
		RibbonClone.Add(a);

		
	}
	
	}
