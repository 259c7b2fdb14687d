/*
 * Places the object once, at screen fractions x and y on the main camera's far clip plane; 0.5,
 * 0.5 is the centre.
 */
using UnityEngine;

public class SpritePositionSetter : MonoBehaviour {

	public float x;
	public float y;
	Camera cam;
	void Start ()
	{
		cam = Camera.main;
		transform.position = cam.ScreenToWorldPoint(new Vector3(Screen.width*x, Screen.height*y,cam.farClipPlane));
	}   
	void Update () {}
	
}
