/*
 * Adds a click listener to the Button, if there is one, that calls MyFunction and then
 * MyOtherFunction. Both methods are empty, and OnPointerClick only prints.
 */
using UnityEngine; 
using UnityEngine.UI; 
using UnityEngine.EventSystems; 

public class RoomButtonClick : MonoBehaviour
{ 
	private Button MyButton; 
	void Start()  
	{ 
		MyButton = transform.GetComponent<Button>(); 
		if (MyButton) { MyButton.onClick.AddListener(() => { MyFunction(); MyOtherFunction(); }); } 
	}
	public void OnPointerClick()
	{
		print("Click");
	}
	void MyFunction() { } 
	void MyOtherFunction() { } 
}
