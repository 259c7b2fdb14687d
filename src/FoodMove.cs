/*
 * Slides the object toward MoveTo at speed units per second each frame. DeActivate schedules Burst
 * 0.8 s later, which spawns particles at the target, has its SelfDestruct remove them after 1 s,
 * and destroys this object.
 */
using UnityEngine;

public class FoodMove : MonoBehaviour {
	
	public GameObject particles;
	// Use this for initialization
	void Start () {
		
	}
	
	public Transform MoveTo;
	public float timee = 0.55f;
	public float speed = 7;
	// Update is called once per frame
	void Update () {

		if(MoveTo == null){return;}
		transform.position = Vector3.MoveTowards(transform.position
		                                         , MoveTo.position, speed*Time.deltaTime);
		
	}

	public void DeActivate()
	{
		Invoke("Burst", 0.8f);
	}

	void Burst ()
	{
		GameObject a = Instantiate(particles, MoveTo.transform.position, Quaternion.identity) as GameObject;
		a.transform.GetComponent<SelfDestruct>().DestryyInvoke(1);
		Destroy(gameObject);
	}


}
