/*
 * On enable, grabs the currently dragged syringe; one second later it sets the static isFilled,
 * swaps in the full sprite and disables itself. Centrifuge reads and clears isFilled.
 */
using UnityEngine;
using UnityEngine.UI;

public class InjectionScript : MonoBehaviour {

	public Sprite sprtFull,sprtEmpty;
	public Animator centrifugeAnim;
	Vector3 position;
	GameObject syringe;
	public static bool isFilled;
	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){
		isFilled = false;
		// The syringe is captured at enable time, so later drags do not change which object gets
		// the sprite.
		syringe = DragMe.go;
		position = transform.position;

		
		
		Invoke("MoveToParent",1);

	}

	public void MoveToParent() {
		
		isFilled = true;
		syringe.GetComponent<Image>().sprite = sprtFull;
		gameObject.SetActive(false);
		
		
	}

	void DeActive () {
		gameObject.SetActive(false);
	}
	// Update is called once per frame
	void Update () {

	// Update runs only while this object is enabled, which is the one second before MoveToParent
	// disables it.
	if (!isFilled)
		syringe.GetComponent<Image>().sprite = sprtEmpty;
	}
}
