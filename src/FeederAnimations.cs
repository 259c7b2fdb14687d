/*
 * Holds feeder references; SetSprite, called by MilkPack when filling ends, shows the child named
 * "fFullMix".
 */
using UnityEngine;
using UnityEngine.UI;

public class FeederAnimations : MonoBehaviour {
	public Animator animator;
	public Transform FG;
	public Sprite sprt;
	static int i = 100;
	static int z;
// Use this for initialization
	void Start () {
	
	}
	
	public void SetSprite(){
			transform.Find("fFullMix").gameObject.SetActive(true);
	}
}
