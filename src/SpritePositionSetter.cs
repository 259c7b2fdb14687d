using UnityEngine;

public class SpritePositionSetter : MonoBehaviour {

	public float x;
	public float y;
	Camera cam;
	void Start ()
	{
		cam = Camera.main;
		var a = cam.ScreenToWorldPoint(new Vector3(Screen.width*x, Screen.height*y,cam.farClipPlane));
		transform.position = a;
	}   
	void Update () {}
	
}
