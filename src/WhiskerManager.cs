/*
 * Each straightened whisker raises Index and calls UpdateBars, which shows bars[Index+1]. At Index
 * 2, it sets ManagerSceneKittenCare.progress[0], plays effects and hides after 1.4 s. It also
 * hides whenever ManagerSceneKittenCare.isPopUp is false.
 */
using UnityEngine;

public class WhiskerManager : MonoBehaviour {

	public int Index;
	public GameObject[] bars;
	public WhiskerScript [] ws;
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start () {
		AudioHandler.ado.PlayerA(13);
	}
	
	// Update is called once per frame
	void Update () {
		if(!ManagerSceneKittenCare.isPopUp)gameObject.SetActive(false);
	}

	public void UpdateBars()
	{
		ActiveManager(Index+1, bars);
		if(Index>=2)
		{
			Invoke("DeActive", 1.4f);
			AudioHandler.ado.AnimateA(0);
			AudioHandler.ado.PlayerA(12);


			ManagerSceneKittenCare.progress[0] = true;
		}
	}
	public void ActiveManager(int ii, GameObject[] go)
	{
		for(int i = 0; i<= go.Length-1; i++)
		{
			if(i!=ii)
			{go[i].SetActive (false);}
			else{go[i].SetActive (true);}
		}
	}
	void DeActive ()
	{
		gameObject.SetActive (false);
	}
}
