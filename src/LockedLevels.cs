/*
 * Removes this lock object once PlayerPrefs shows its level is open, checking every frame. A Paid
 * lock goes when "isFull" equals 100. A Progress lock goes when "levelAvailable" is at least
 * levelNumber, so levelNumber 1 unlocks after a level saves 1. Missing keys read as 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockedLevels : MonoBehaviour {
	
	public int levelNumber;
	public Color imageColor;
	public enum UnlockType
	{
		Paid,
		Progress
	}
	public UnlockType myType;
	Image image;
	Button btn;
	
	// Use this for initialization
	void Start () 
	{
		image=transform.GetComponent<Image>();
		btn=transform.GetComponent<Button>();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(PlayerPrefs.GetInt("isFull")==100 && myType==UnlockType.Paid)
			UnLockState();
		if(PlayerPrefs.GetInt("levelAvailable")>=levelNumber && myType==UnlockType.Progress)
			UnLockState();
	}
	void LockedState()
	{
	
	}
	void UnLockState()
	{
		Destroy(gameObject);
	}
}
