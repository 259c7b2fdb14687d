/*
 * Steps a cavity-filling image and a bar through three sprite stages while the pointer stays over
 * this object, then marks dentist task 0 done and hides its parent.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.EventSystems;
public class CavityDentist : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {

	public Sprite[] toothFill;
	public Sprite[] barSprites;
	public Image image,bar;
	public Image toothHealty;
	/// <summary>
	/// Hover seconds summed across visits; it is never reset, so leaving and coming back resumes
	/// the fill where it stopped.
	/// </summary>
	private float time;
	void Start () {
	
	}
	
	void Update () {
	

	}

	#region IPointerEnterHandler implementation

	public void OnPointerEnter (PointerEventData eventData)
	{
		StartCoroutine ("ChangeSprite");
	}

	IEnumerator ChangeSprite(){

		// The stages end at 1, 3 and 4.5 seconds of total hover time.
		while (time<1) {
			time+=Time.deltaTime;
			image.sprite=toothFill[0];
			bar.sprite=barSprites[0];
			yield return null;
		}

		while (time<3) {
			time+=Time.deltaTime;
			image.sprite=toothFill[1];
			bar.sprite=barSprites[1];
			yield return null;
			
		}

		while (time<4.5f) {
			time+=Time.deltaTime;
			image.sprite=toothFill[2];
			bar.sprite=barSprites[2];
			DentistManager.progress[0]=true;
			toothHealty.color=Color.white;
			AudioHandler.ado.PlayerA(0);
			// Hiding the parent deactivates this object, which stops this coroutine, so the third
			// stage's body runs once.
			transform.parent.gameObject.SetActive(false);
			AudioHandler.ado.PlayerA(35);
			AudioHandler.ado.AnimateA(2);
			DentistManager.progress[0]=true;
			yield return null;
			
		}

		
		
		
	}
	

	#endregion

	#region IPointerExitHandler implementation

	public void OnPointerExit (PointerEventData eventData)
	{
		StopCoroutine ("ChangeSprite");
	}

	#endregion
}
