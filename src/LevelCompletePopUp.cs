/*
 * Shows the sprite 2.55 s after start, then at 5 s starts the Handheld activity indicator and
 * loads scene 0. The delayed Display only has a visible effect if the SpriteRenderer begins
 * disabled.
 */
using UnityEngine;
using System.Collections;

public class LevelCompletePopUp : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Invoke("GoMain", 5f);
		Invoke("Display", 2.55f);
		AudioHandler.ado.PlayerA(13);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Display()
	{
		transform.GetComponent<SpriteRenderer>().enabled = true;
	}
	void GoMain()
	{
		StartCoroutine(Load());
		Application.LoadLevel(0);
	}

	IEnumerator Load()
		
	{
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0f);
		
	}


}
