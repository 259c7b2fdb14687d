/*
 * Germs jump to random spots and hide when clicked; clicks on all germs share one counter shown on
 * the bar, and the third click marks task 1 and hides the parent.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class GermsScript : MonoBehaviour, IPointerClickHandler {

	public Image bar;
	public Sprite[] sprt;
	/// <summary>
	/// Static, so every instance reads, shows and resets the same count.
	/// </summary>
	static int n=0;
	void Start () {
		n=0;
		InvokeRepeating ("Reposition", 2f, 3f);
	}
	
	void Update () {
		bar.sprite=sprt[n];
	}

	#region IPointerClickHandler implementation

	public void OnPointerClick (PointerEventData eventData)
	{
		n++;
		print (n);
		if (n == 3) {
			transform.parent.gameObject.SetActive (false);
			AudioHandler.ado.PlayerA (0);
			AudioHandler.ado.AnimateA (2);
			DentistManager.progress[1]=true;
		}

		AudioHandler.ado.PlayerA(32); 
		gameObject.SetActive (false);
	}

	void Reposition(){

		float x = Random.Range (-240f, 240f);
		float y = Random.Range (-330f, 250f);
		RectTransform trGo = transform as RectTransform;
		trGo.localPosition = new Vector3 (x, y, 0);


	}

	#endregion
}
