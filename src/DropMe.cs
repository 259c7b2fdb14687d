/*
 * Reacts when the pointer enters this target during a drag, branching on the loaded scene and the
 * dragged object's name, read from the static DragMe.go or DragMeSolo.go. Each scene branch opens
 * a panel, sets a popup flag or plays audio, then returns, so at most one scene branch runs per
 * entry. In kitCare, each care item raises the kitten's mySelf count and calls
 * KittenAnimation.IncrementComp once the count reaches 4. OnDrop has an empty body, so all
 * responses happen on enter.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

public class DropMe : MonoBehaviour, IDropHandler, IPointerEnterHandler {

	public GameObject diaper, ToyMenu, cream, DragableFeeder, FoodMenu, RibbonMenu, wComb, CombBB, walkman, gel, nailPopUp,InjectionFill, BGMusic;
	public GameObject dcavityFill, dgermKiller, dtoothChange, dtoothClean;
	public Transform idSelf;
	public LevelFiveManager lfm;
	public RuntimeAnimatorController selfSprite;
	public Color highlightColor = Color.yellow;

	Color normalColor;
	static Dictionary<string, int> careItems = new Dictionary<string, int>()
	{
		{ "Diaper", 0},
		{ "ToyBasket", 1},
		{ "Cream", 2},
		{ "MilkPack2", 3},
		{ "TissueDrag", 4}
	};

	static Dictionary<string, int> dentistTools = new Dictionary<string, int>()
	{
		{ "1", 0},
		{ "2", 1},
		{ "3", 2},
		{ "4", 3}
	};
	public void OnDrop(PointerEventData data)
	{		
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		// Level 6: dropping the glass while juice is filled plays sipping. Clearing the flag means
		// one fill gives one sip.
		if (Application.loadedLevel==6 && JuiceMakerDropMe.isFilled == true && DragMeSolo.go.name == "Glass")
		{
			GameObject.Find("JuicerBase").GetComponent<JuiceMakerDropMe>().Sipping();
			JuiceMakerDropMe.isFilled = false;
			return;
		}
		// SceneManager.isPopUp is set before the switch, so even a name with no matching case
		// marks a popup as open.
		if (Application.loadedLevel == 2 && DragMe.go)
		{
			SceneManager.isPopUp = true;
			switch (DragMe.go.name)
			{
					case "NailCutter":
						nailPopUp.SetActive(true);
						break;
					case "Syrenge":
						InjectionFill.SetActive(true);
						break;
					case "CCream":
						gel.SetActive(true);
						break;
			}
			return;
		}
		// Teeth Game
		if (Application.loadedLevel==3)
		{
			// Level 3: tools named "1" to "4" each open their own panel; the salon's items mark a
			// popup open and show theirs. Other names do nothing except return.
			switch (DragMe.go.name)
			{
				case "1":
				AudioHandler.ado.PlayerA(15);
				dcavityFill.SetActive(true);
					break;
				
				case "2":
				AudioHandler.ado.PlayerA(15);
				dgermKiller.SetActive(true);
					break;
				
				case "3":
				AudioHandler.ado.PlayerA(15);
				dtoothChange.SetActive(true);
					break;
				
				case "4":
				AudioHandler.ado.PlayerA(15);
				dtoothClean.SetActive(true);
					break;				

				case "wComb":
				ManagerSceneKittenCare.isPopUp = true;
				wComb.SetActive(true);
					break;

				case "CombB":
				ManagerSceneKittenCare.isPopUp = true;
				CombBB.SetActive(true);
					break;

				case "Walkman":
				ManagerSceneKittenCare.isPopUp = true;
				walkman.SetActive(true);
					break;

				case "Plate":
				ManagerSceneKittenCare.isPopUp = true;
				FoodMenu.SetActive(true);
					break;

				case "Ribbon":
				ManagerSceneKittenCare.isPopUp = true;
				RibbonMenu.SetActive(true);
					break;
			}
			return;
		}

		// As in level 2, the popup flag is set before matching; Shoes, Scarf and Glass select
		// categories 0, 1 and 2 in lfm.
		if (Application.loadedLevel == 7)
		{
		    LevelFiveManager.isPopUp = true;
			switch (DragMe.go.name)
			{
					case "Shoes":
							lfm.ActiveManagerCat(0);
							break;

					case "Scarf":
						lfm.ActiveManagerCat(1);
						break;
					case "Glass":
						lfm.ActiveManagerCat(2);
						break;
					
			}
			return;
		}
		// kitCare is matched by scene name, not by index. ToyMenu is hidden first so only the
		// ToyBasket branch below shows it again.
		if (Application.loadedLevelName== "kitCare")
		{
			ManagerScript.whilePopUp = true;
			ToyMenu.SetActive(false);

			

			if (DragMe.go.name == "Diaper")
			{
				// Diaper
				AudioHandler.ado.PlayerA(14);
				// The clone is placed at the camera position plus 2 on world z. iD tells the
				// diaper popup which kitten it serves.
				GameObject diaperClone = Instantiate(diaper, Camera.main.transform.position + new Vector3(0, 0, 2), Quaternion.identity)as GameObject;
				diaperClone.GetComponent<DiaperScript>().iD = idSelf;
				ProgressRecord(0);


				// mySelf counts the items used on this kitten. IncrementComp runs every time the
				// count is 4 or more, so the fourth item and each later one add to completionDone.
				idSelf.GetComponent<KittenAnimation>().mySelf += 1;
					if (idSelf.GetComponent<KittenAnimation>().mySelf >= 4) {
						KittenAnimation.IncrementComp();
					}

			}

			if (DragMe.go.name == "ToyBasket")
			{
				ProgressRecord(1);
				AudioHandler.ado.PlayerA(14);
				// Recording the kitten lets ManagerScript.ToyDisplay place the chosen toy on it.
				ManagerScript.iDKitten = idSelf;
				ToyMenu.SetActive(true);

					idSelf.GetComponent<KittenAnimation>().mySelf += 1;
					if (idSelf.GetComponent<KittenAnimation>().mySelf >= 4) {
						KittenAnimation.IncrementComp();
					}


			}	

			if (DragMe.go.name == "Cream")
			{
				ProgressRecord(2);
				AudioHandler.ado.PlayerA(13);
				idSelf.GetComponent<KittenAnimation>().mySelf++;
					if (idSelf.GetComponent<KittenAnimation>().mySelf >= 4) {
						KittenAnimation.IncrementComp();
					}
				GameObject creamClone = Instantiate(cream, Camera.main.transform.position + new Vector3(0, 0, 2), Quaternion.identity)as GameObject;
					// The instantiated canvas is given Camera.main as its world camera before the
					// popup animates.
					creamClone.transform.Find("Canvas").GetComponent<Canvas>().worldCamera = Camera.main;
					creamClone.GetComponent<PopUpCream>().iD = idSelf;
					creamClone.GetComponent<PopUpCream>().Animate();
			}

			if (DragMe.go.name == "MilkPack2")
			{
				
				ProgressRecord(3);
				
				idSelf.GetComponent<KittenAnimation>().mySelf++;
					if (idSelf.GetComponent<KittenAnimation>().mySelf >= 4) {
						KittenAnimation.IncrementComp();
					}
				idSelf.GetComponent<KittenAnimation>().activateFeed();

				// Clearing the pack flag lets MilkPack run its fill sequence again. progress[2]
				// counts toward level completion, and the feeder hides 0.2 s later.
				MilkPack.isFilled = false;
				ManagerScript.progress[2] = true;
				Invoke("DeActive", 0.2f);
			}
			if (DragMe.go.name =="TissueDrag"){
			}
		}
	}

	void ReActive(){
		BGMusic.SetActive(true);
	}

	/// <summary>
	/// Empty body: calls to ProgressRecord change no state.
	/// </summary>
	void ProgressRecord(int ii)
	{
	}

	public void DeActive(){
		DragableFeeder.SetActive(false);
	}
	
}
