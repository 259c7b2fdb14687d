using UnityEngine;

public class RoomKitCont : MonoBehaviour {


	Animator anim;

	// Use this for initialization
	void Start () {
		anim = transform.GetComponent<Animator>();
		anim.Play("K1 C");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
