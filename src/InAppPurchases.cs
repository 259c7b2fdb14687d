using UnityEngine;
using Unibill;

public class InAppPurchases : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Unibiller.onPurchaseComplete += onPurchase;
		Unibiller.Initialise();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//Purchasing Manager
	public void InitiateInApp(int ii){
		print("Clicked for In App");
		Unibiller.onBillerReady += (state) =>
		{
			if (state == UnibillState.SUCCESS)
				Unibiller.initiatePurchase(Unibiller.AllPurchasableItems[ii], string.Empty);
		};
		Unibiller.Initialise();
	}
	
	
	//if App succeed in purchasing
	void onPurchase(PurchasableItem pii){
		switch(pii.Id){
		case "REMOVE_ADS_PRODUCT_ID":
			PlayerPrefs.SetInt("isAds", 100);
			PlayerPrefs.Save();
			break;
		case "FULL_VERSION_PRODUCT_ID":
			PlayerPrefs.SetInt("isAds", 100);	
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("isFull", 100);	
			PlayerPrefs.Save();
			break;
		}
	}
	
	
}
