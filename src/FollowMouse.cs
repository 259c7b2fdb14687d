using UnityEngine;

public class FollowMouse : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Subtracting z sets world z to zero. The object sits 0.8 left of and 0.4 above the
		// pointer.
		transform.position -= new Vector3 (0.8f, -0.4f,transform.position.z);
		// Only a lower bound is set: local y never drops below -2.5.
		transform.localPosition = new Vector3(transform.localPosition.x,Mathf.Clamp(transform.localPosition.y, -2.5f, transform.localPosition.y),transform.localPosition.z);

	}
}
