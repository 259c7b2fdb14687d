/*
 * Holds one hint pointer and one text label, which the injection scripts drive through the static
 * selfID. selfID is set in Awake so it is ready before any Start or drag handler uses it, and the
 * text starts empty.
 */
using UnityEngine;
using UnityEngine.UI;
	
public class InjectionLevelViewer : MonoBehaviour {
	
	public static InjectionLevelViewer selfID;
	
	public Transform pointer;
	
	
	void Awake()
	{
		selfID=this;
		SetText("");
	}
	
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	public Text textField;
	public void SetText(string str)
	{
		textField.text=str;
	}
	public void SetPosition(Vector3 pos,Vector3 rot)
	{
		pointer.localPosition=pos;
		// Rotation is given as Euler angles in degrees, relative to the parent.
		pointer.localRotation=Quaternion.Euler(rot);
	}
}
