/*
 * Counts clipped nails through Progress and shows bars[count] as the bar. At five, it sets
 * SceneManager.progress[3], plays effects and hides after 1.4 s. It also hides whenever
 * SceneManager.isPopUp is false.
 */
using UnityEngine;

public class NailCutterScript : MonoBehaviour {

	public GameObject[] bars, nails;
	int count;

	// Use this for initialization
	void Start () {
		// Re-enables every nail when the pop-up starts.
		foreach (GameObject go in nails)
		{
			go.SetActive(true);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!SceneManager.isPopUp)gameObject.SetActive(false);
	}

	public void Progress()
	{
		count++;
		ActiveManager(count, bars);
		if(count>=5)
		{
			Invoke("DeActive", 1.4f);
			AudioHandler.ado.AnimateA(0, Vector3.zero);
			AudioHandler.ado.PlayerA(12);
			SceneManager.progress[3] = true;
		}
	}

	public void ActiveManager(int ii, GameObject[] goi)
	{
		for(int i = 0; i<= goi.Length-1; i++)
		{
			if(i!=ii)
			{goi[i].SetActive (false);}
			else{goi[i].SetActive (true);}
		}
	}

	void DeActive ()
	{
		AudioHandler.ado.AnimateA(1, new Vector3(0.43f, -1.54f, 0));

		gameObject.SetActive (false);
	}
}
