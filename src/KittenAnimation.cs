/*
 * Drives one kitten: it idles on "K1", and once DP is set it plays "K1 C" a single time and
 * returns to idle 30 s later through dAgain, which clears DP and oneTime. Hovering enlarges the
 * kitten unless a care popup is open.
 */
using UnityEngine;

public class KittenAnimation : MonoBehaviour {
	public bool DP;
	public GameObject feedShow, nosee;
	public int mySelf;
	private Animator anim;public float factor = 0.5f;
	private Vector3 scaleOri;
	/// <summary>
	/// oneTime stops Update from restarting "K1 C" and scheduling more dAgain calls on every frame
	/// while DP stays true.
	/// </summary>
	private bool oneTime;

	// Use this for initialization
	void Start () {
		feedShow.SetActive(false);
		anim = transform.GetComponent<Animator>();
		scaleOri = transform.lossyScale;
		dAgain();
	}
	
	// Update is called once per frame
	void Update () {

		if (DP && !oneTime){
			anim.Play("K1 C");
			oneTime = true;
			Invoke("dAgain",30);
		}
		// The PingPong input is constant, so the angle is the same each frame: Repeat(-15,20)=5
		// and 10-|5-10|=5, giving 5 degrees.
		feedShow.transform.eulerAngles = new Vector3(Mathf.PingPong(-15, 10),0,0);
	
	}

	void OnMouseEnter(){
		if (!ManagerScript.whilePopUp)
		transform.localScale = scaleOri + new Vector3(factor,factor,factor);
	}



	void OnMouseExit(){
		transform.localScale = scaleOri;

	}

	public void DpClean(){
		anim.Play("K1 C");
	}

	public void dAgain(){
		anim.Play("K1");
		DP = false;
		oneTime = false;
	}

	/// <summary>
	/// The feed indicator stays visible for 3 s.
	/// </summary>
	public void activateFeed(){
		feedShow.SetActive(true);
		Invoke("DeactivateFeed", 3);
	}

	public void DeactivateNose(){
		nosee.SetActive(false);
	}

	void DeactivateFeed(){
		feedShow.SetActive(false);
		
	}

	/// <summary>
	/// Shared counter across kittens; DropMe calls it once a kitten has received four or more care
	/// items.
	/// </summary>
	public static void IncrementComp() {
		ManagerScript.completionDone++;

		print("" + ManagerScript.completionDone);
	}
	}
