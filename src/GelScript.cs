/*
 * Fills a row of gel objects while the pointer hovers. Entering records the time and repeats
 * StepGel every 0.2 s, which shows gel 1 after one second, then gel 2 after two seconds while
 * hiding the tube and setting isDone. ActiveManager shows only the entry at the given index and
 * hides every other one. GelReset hides everything and disables the object, and GetStart restores
 * gel 0 and the tube.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GelScript : MonoBehaviour , IPointerEnterHandler, IPointerExitHandler {

	public GameObject[] gels;
	public bool isDone;
	public GameObject tube;
	float timer;
	bool isInProgress;

	// Use this for initialization

	void OnEnable() {
		isDone = false;
	}
	void Start () {

		ActiveManager (0, gels);
		tube.SetActive (true);

	}
	
	// Update is called once per frame
	void Update () {

	}

	public void ActiveManager(int ii, GameObject[]  goi ){
		
	for (int jj=0;jj<= goi.Length-1;jj++){
			if (jj!=ii){
				goi[jj].SetActive(false);
			}
			
			else {
				goi[jj].SetActive(true);
			}

		}
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		print("entered 1");
		if(isInProgress || isDone)
			return;
		
			print("entered");
			timer = Time.time;
			InvokeRepeating("StepGel",0, 0.2f) ;
			
	}


	void StepGel() 
	{
		// The windows are [1,2) and [2,3) seconds after entry. At 0.2 s steps, each window is hit
		// about five times, and after 3 s neither matches while the repeat continues until
		// GelReset cancels it.
		if (Time.time >= (timer + 1) && Time.time < (timer+2)){
			ActiveManager(1, gels);
		}

		else
		if (Time.time >= (timer + 2) && Time.time < (timer+3)){

						ActiveManager(2, gels);
						tube.SetActive(false);
						isDone = true;
					}
	}

	public void OnPointerExit(PointerEventData eventData)
	{
			if (isDone){
				return;
			}

	}

	public void GelReset() {
		isDone = false;
		CancelInvoke();
		timer = Time.time;
		// 22 matches no element of an array of 22 or fewer entries, so every gel is hidden.
		ActiveManager(22, gels);
		gameObject.SetActive(false);


	}

	public void GetStart(){
		ActiveManager(0, gels);
		tube.SetActive(true);
	}

	void OnDisable() {
		isDone = false;

	}
}
