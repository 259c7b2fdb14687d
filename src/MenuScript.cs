/*
 * Handles the menu and level flow. The splash shows only on the first load of scene 0, and an
 * interstitial ad is shown in scene 0 unless isAds is 100. In scene 6, tutorial pointers follow
 * JuiceMakerDropMe's dropped and isFilled state.
 */
using UnityEngine;
using System.Collections;
using ChartboostSDK;

public class MenuScript : MonoBehaviour {

	public static bool hm;
	public GameObject splsh,aPointer,aPointerNN;
	void Awake () {
		// Awake runs before Start sets hm, so on the first scene-0 load hm is still false and the
		// splash appears; later loads hide it.
		if(Application.loadedLevel==0)	splsh.SetActive (!hm);
	}
	void Start () {

		hm=true;
		if(Application.loadedLevel==0 && PlayerPrefs.GetInt("isAds")!=100)
		{
			Chartboost.cacheInterstitial(CBLocation.Default);
			Chartboost.showInterstitial(CBLocation.Default);
		}
	}
	void Update () {
		if (Application.loadedLevel == 6)
		{
			Animator an = aPointer.transform.GetComponent<Animator>();
			// When the first two items are dropped but not the third, the pointer moves and its
			// animation plays in reverse (speed -1).
			if (an && JuiceMakerDropMe.dropped[0] 
				&& JuiceMakerDropMe.dropped[1] && !JuiceMakerDropMe.dropped[2])
			{
				aPointer.transform.position = new Vector3(1.39f, -0.21f, 0);
				an.speed = -1;
				print("reversed");
			}
			if (an && JuiceMakerDropMe.dropped[0] 
				&& JuiceMakerDropMe.dropped[1] && JuiceMakerDropMe.dropped[2])
			{
				aPointerNN.SetActive(true);
				aPointer.SetActive(false);
				aPointerNN.transform.position = new Vector3(-0.69f, -1.64f, 0);
				aPointerNN.transform.rotation = Quaternion.Euler(0,180,138);
			}
			// This check comes last, so once isFilled is true its placement overrides the one set
			// just above.
			if (aPointerNN && JuiceMakerDropMe.isFilled == true)
			{
				aPointerNN.SetActive(true);
				aPointer.SetActive(false);
				aPointerNN.transform.position = new Vector3(-1.92f, 2.82f, 0);
				aPointerNN.transform.rotation = Quaternion.Euler(0, 180, 93);
			}
		}
	}
	public void LoadLevelNumber(int ii)
	{
		GA.API.Design.NewEvent("Level Loaded: ", ii);
		Application.LoadLevel(ii);
		StartCoroutine(Load());
	}

	public static IEnumerator Printer()
	{
		while(true){
			Debug.Log("Called Static");
			yield return new WaitForSeconds(0.5f);
		} 
	}

	IEnumerator Load()

	{
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0f);
		
	}

}
