/*
 * Drop target for a juice maker. Dropped fruits fill holder slots 0 and 1, and a carton sets the
 * third flag in dropped; items are identified from DragMe.go. Once all three flags are set and the
 * juice is not made yet, Update shows a guide arrow. StartJuicing plays the fill animation, after
 * which PourGlass and GlassFilled follow by Invoke three seconds apart, ending with isFilled set.
 * Sipping fades the glass and FinishSipping shows the level-complete object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class JuiceMakerDropMe : MonoBehaviour, IDropHandler {

	/// <summary>
	/// Indices 0 through 5 are used, so at least six images must be assigned.
	/// </summary>
	public Image[] holders;
	public Sprite[] glass;
	public static bool isFilled;

	public GameObject lvlComplete;
	public GameObject fruitSprite;
	
	public GameObject aPointer;
	public GameObject aPointerStraight;

	private Animator anim;
	private Color white;
	private Image jug;
	/// <summary>
	/// Counts fruit drops and picks the slot each fruit goes to.
	/// </summary>
	private int i;
	private bool runOnce;


	/// <summary>
	/// Indices 0 and 1 are the fruit slots and 2 is the carton. The array is static, so Start
	/// rebuilds it on every load.
	/// </summary>
	public static bool[] dropped;

	void Start(){
		dropped = new bool[3];

		anim = transform.GetComponent<Animator>();
		white = Color.white;
		white.a = 1.0f;

		jug = transform.Find("Jug").GetComponent<Image>();

		isFilled = false;

		for(int x = 0; x < dropped.Length; x++){
			dropped[x] = false;
		}
	}

	void Update(){	
		// Returns while any flag is unset or the juice is already made.
		foreach(bool xx in dropped) if(xx == false || JuiceMakerDropMe.isFilled == true) return;
		if(!runOnce) aPointerStraight.SetActive(true); runOnce = true;
		StartCoroutine(HoverAndRubbing.StateSwapper(this.aPointerStraight, false, 3.0f));
		this.aPointer.SetActive(false);
	}


	public void OnDrop(PointerEventData eventData){
		if(DragMe.go.name.Contains("Carton")){
			dropped[2] = true;
		}
		//Fruits
		if(DragMe.go.name.Contains("Fruit")){
			// Fruits alternate between slots: the first goes to 0, the second to 1, and a third
			// replaces slot 0.
			int j = i % 2;
			dropped[j] = true;
			holders[j].sprite = DragMe.go.GetComponent<Image>().sprite;
			holders[j].color = white;

			GameObject res = Instantiate(fruitSprite, transform.position + new Vector3(0, 1f, 0), Quaternion.identity) as GameObject;
			res.GetComponent<SpriteRenderer>().sprite = (DragMe.go.GetComponent<Image>().sprite);
			res.rigidbody2D.AddForce(new Vector2(0.0f, 30.0f));

			i++;

			// From the second fruit on, the arrow moves and plays its reversed animation.
			if(i >= 2) {
				aPointer.transform.position = new Vector3(1.92f, -0.12f, 0);
				aPointer.GetComponent<Animator>().Play("Animation Juice reverse");
			}
			AudioHandler.ado.PlayerA(3);
		}
	}

	public void StartJuicing(){
		// Same gate as Update, so calls before all three items are in, or after the glass is
		// filled, do nothing.
		foreach(bool xx in dropped) if(xx == false || JuiceMakerDropMe.isFilled == true) return;
		AudioHandler.ado.PlayerA(24);
		anim.Play("Juice Fill");

		holders[0].CrossFadeAlpha(0.0f, 1.5f, false);
		holders[1].CrossFadeAlpha(0.0f, 1.5f, false);

		Invoke("PourGlass", 3.0f);
	}

	void PourGlass(){
		Sprite act = transform.Find("Jug").GetComponent<Image>().sprite;
		holders[3].sprite = act;
		anim.Play("PourGlass");
		Invoke("GlassFilled",3.0f);
	}

	void GlassFilled(){
		holders[2].sprite = glass[0];
		// Setting isFilled stops the Update guide and blocks StartJuicing from running again.
		isFilled = true;
		anim.Play("New State");

		white.a = 1.0f;
		
		holders[1].color = white;
		holders[0].color = white;
	}

	public void Sipping(){
		white.a = 1.0f;
		
		holders[4].color = white;
		holders[5].color = white;
		
		holders[5].CrossFadeAlpha(0.0f, 2.0f, false);
		
		Invoke("FinishSipping", 2.5f);
	}

	void FinishSipping(){
		GameObject.Find("GlassMouth").SetActive(false);
		lvlComplete.SetActive(true);
	}
}
