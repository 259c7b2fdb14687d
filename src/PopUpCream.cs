/*
 * Cream popup: Start hides "K1 Drop On Me". Each frame, Update shows only bars[i], where Stain
 * raises i as stains are wiped, and closes the popup once no popup is flagged. OnDisable shows the
 * hidden object again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PopUpCream : MonoBehaviour {

	public GameObject[] bars;
	public RuntimeAnimatorController[] controller;
	public Transform iD;
	public Animator kit;
	public int i;
	GameObject go;

	// Use this for initialization
	void Start () {
		go = GameObject.Find("K1 Drop On Me");
		if (go){
		go.SetActive(false);
		}
		kit = transform.Find("K1").GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		if (!ManagerScript.whilePopUp){
			
			gameObject.SetActive(false);
			if (go){
			go.SetActive(true);
			}
		}
    // With i past the last bar, the loop shows nothing and hides every bar.
    ActiveManager(i,bars);
	}

	public void ActiveManager(int ii, GameObject[] go){
		for (int jj=0;jj<go.Length;jj++){
			if (jj!=ii){
				go[jj].SetActive(false);
			}
			
			else {
				go[jj].SetActive(true);
			}
		}
	}

	public void Animate(){
		kit.Play("K1 C");
	}

	void OnDisable(){
		print("Disabled");
		if (go){	
				go.SetActive(true);
			}
	}
}
