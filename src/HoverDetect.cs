using UnityEngine;

public class HoverDetect : MonoBehaviour {

	public GameObject gs,ppp;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseEnter()
	{
		if(!gs.transform.GetComponent<GelScript>().isDone)return;
				ppp.SetActive(true);
				AudioHandler.ado.PlayerA(0);
				gs.transform.GetComponent<GelScript>().GelReset();
				Invoke("HidePicture",3);
				transform.parent.gameObject.SetActive(false);
         
	}
	void HidePicture()
	{
		ppp.SetActive(false);
	}
}
