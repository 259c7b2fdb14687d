/*
 * Starts a drag for a UI item and, depending on the item's name and the loaded scene index, shows
 * helper objects. Most items get a ghost copy of their sprite that follows the pointer, and often
 * a pointer arrow placed at fixed coordinates. The items named US and Stesho instead set a
 * progress flag and show a separate object. Starting a drag clears the popup flags of four
 * managers. The dragged item is stored in the static go, which drop handlers such as
 * JuiceMakerDropMe read during OnDrop. OnEndDrag destroys the ghost, clears go and hides ultra,
 * ssss and aPointer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Image))]
public class DragMe : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	/// <summary>
	/// Set in OnBeginDrag and cleared in OnEndDrag. US and Stesho return before it is assigned.
	/// </summary>
	public static GameObject go;
	
	/// <summary>
	/// When true, the ghost takes the rotation of whichever RectTransform the pointer is over.
	/// </summary>
	public bool dragOnSurfaces = true;

	public GameObject aPointer;
	public GameObject ssss;
	public GameObject ultra;

	/// <summary>
	/// Pivot of the ghost, which decides which point of it sits under the pointer: (0.5, 0.5)
	/// centers it. The x part is forced to 0.5 at every drag start, so only y set in the Inspector
	/// has an effect.
	/// </summary>
	public Vector2 pointerShift = new Vector2(0.5f, 0.5f);

	private GameObject m_DraggingIcon;
	private RectTransform m_DraggingPlane;

	public void OnBeginDrag(PointerEventData eventData)
	{
		// These are static flags, so any drag ends popup state in all four managers.
		ManagerSceneKittenCare.isPopUp = false;
		ManagerScript.whilePopUp = false;
		SceneManager.isPopUp = false;
		LevelFiveManager.isPopUp = false;

		// US and Stesho create no ghost, so OnDrag has nothing to move for them. OnEndDrag still
		// hides ultra, ssss and aPointer.
		if(this.gameObject.name == "US"){
			SceneManager.progress[0] = true;
			ultra.SetActive(true);
			return;
		}
		if(this.gameObject.name == "Stesho"){
			SceneManager.progress[2] = true;
			ssss.SetActive(true);
			aPointer.transform.position = new Vector3(1.75f, 0.37f, 0);
			aPointer.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 136.4f));
			aPointer.SetActive(true);
			return;
		}

		go = this.gameObject;

		// go is already set at this point, but with no Canvas ancestor no ghost is created.
		var canvas = FindInParents<Canvas>(gameObject);
		if (canvas == null)
			return;
		
		// We have clicked something that can be dragged.
		// What we want to do is create an icon for this.
		m_DraggingIcon = new GameObject("icon");
		
		m_DraggingIcon.transform.SetParent(canvas.transform, false);
		m_DraggingIcon.transform.SetAsLastSibling();
		
		var image = m_DraggingIcon.AddComponent<Image>();
		var g = m_DraggingIcon.AddComponent<CanvasGroup>();
		// The ghost sits under the pointer. If it blocked raycasts, drop targets beneath it would
		// never receive OnDrop.
		g.blocksRaycasts = false;

		// Only the sprite is copied. preserveAspect keeps the sprite's proportions inside the
		// ghost's rect.
		image.sprite = GetComponent<Image>().sprite;
		pointerShift = new Vector2(0.5f, pointerShift.y);
		m_DraggingIcon.GetComponent<RectTransform>().pivot = pointerShift; 
		image.preserveAspect = true;
		
		// Both branches give this object's own RectTransform. dragOnSurfaces only matters in
		// SetDraggedPosition.
		if (dragOnSurfaces)
			m_DraggingPlane = transform as RectTransform;
		else
			m_DraggingPlane = GetComponent<RectTransform>();
		
		// Places the ghost under the pointer at once, instead of leaving it at the canvas center
		// until the first OnDrag.
		SetDraggedPosition(eventData);
		// Scene indices 8 and 4 show aPointer where it already stands. Indices 1, 7, 2 and 3 move
		// it per item name, and 1 and 7 return afterwards. Names not listed in a switch leave
		// aPointer as it is.
		if(Application.loadedLevel == 8 && aPointer){
			aPointer.SetActive(true);

		}
		if(Application.loadedLevel == 4 && aPointer){
			aPointer.SetActive(true);
		}
		if(Application.loadedLevel == 1 && aPointer){
			
			switch(this.gameObject.name){
			case "Shoes":
				aPointer.transform.position = new Vector3(-1.35f, -2.57f, 0);
				aPointer.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 111.4f));
				aPointer.SetActive(true);
				break;
			case "Scarf":
				aPointer.transform.position = new Vector3(1.05f, 1.73f, 0);
				aPointer.transform.rotation = Quaternion.Euler(new Vector3(180, -180, -92));
				aPointer.SetActive(true);
				break;
			case "Glass":
				aPointer.transform.position = new Vector3(1.13f, 3.48f, 0);
				aPointer.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 111.4f));
				aPointer.SetActive(true);
				break;	
			}
			return;
		}

		if(Application.loadedLevel == 7 && aPointer){
			
			switch(this.gameObject.name){
			case "Shoes":
				aPointer.transform.position = new Vector3(1.13f, 3.48f, 0);
				aPointer.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 111.4f));
				aPointer.SetActive(true);
				break;
			case "Scarf":
				aPointer.transform.position = new Vector3(1.24f, 1.43f, 0);
				aPointer.transform.rotation = Quaternion.Euler(new Vector3(180, -180, -92));
				aPointer.SetActive(true);
				break;
			case "Glass":
				aPointer.transform.position = new Vector3(1.13f, 3.48f, 0);
				aPointer.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 111.4f));
				aPointer.SetActive(true);
				break;	
			}
			return;
		}


		if(Application.loadedLevel == 2 && aPointer){

			// go was set to this object above, so this matches this.gameObject.name as in the
			// other scenes.
			switch(DragMe.go.name){
			case "NailCutter":
				aPointer.transform.position = new Vector3(0.83f, 1f, 0);
				aPointer.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 136.4f));
				aPointer.SetActive(true);
				break;
			case "Syrenge":
				// The syringe arrow points to one spot while InjectionScript.isFilled is false and
				// to another once it is true.
				if(InjectionScript.isFilled == false){
					aPointer.transform.position = new Vector3(-0.6f, 1.01f, 0);
					aPointer.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 155.4f));
					aPointer.SetActive(true);
				}
				else{
					aPointer.transform.position = new Vector3(1.47f, -2.16f, 0);
					aPointer.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 111.4f));
					aPointer.SetActive(true);
				}
				break;
			case "CCream":
				aPointer.transform.position = new Vector3(1.73f, 0.55f, 0);
				aPointer.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 125.4f));
				aPointer.SetActive(true);
				break;

				
			}
		}

		if(Application.loadedLevel == 3 && aPointer){ 
			switch(this.gameObject.name){
			case "CombB":
				aPointer.transform.position = new Vector3(-1.84f, 4, 0);
				aPointer.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 111.4f));
				aPointer.SetActive(true);
				break;
			case "Ribbon":
				aPointer.transform.position = new Vector3(-1.59f, 2.73f, 0);
				aPointer.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 111.4f));
				aPointer.SetActive(true);
				break;
			case "wComb":
				aPointer.transform.position = new Vector3(-1.45f, 2.73f, 0);
				aPointer.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 111.4f));
				aPointer.SetActive(true);
				break;
			case "Walkman":
				aPointer.transform.position = new Vector3(-1.05f, 0.3f, 0);
				aPointer.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 158.4f));
				aPointer.SetActive(true);
				break;
			case "Plate":
				aPointer.transform.position = new Vector3(-1.45f, 2.73f, 0);
				aPointer.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 111.4f));
				aPointer.SetActive(true);
				break;
			}		
		}
	}
	
	public void OnDrag(PointerEventData data)
	{
		// For MilkPack2 the ghost is destroyed about half a second into the drag. After that, the
		// null check below stops the positioning.
		if(gameObject.name == "MilkPack2"){
			Destroy(m_DraggingIcon, 0.5f);
		}

		if (m_DraggingIcon != null)
			SetDraggedPosition(data);

	}
	
	void SetDraggedPosition(PointerEventData data)
	{
		// With dragOnSurfaces, the plane switches to whatever RectTransform the pointer is over,
		// and the ghost copies its rotation.
		if (dragOnSurfaces && data.pointerEnter != null && data.pointerEnter.transform as RectTransform != null)
			m_DraggingPlane = data.pointerEnter.transform as RectTransform;
		
		var rt = m_DraggingIcon.GetComponent<RectTransform>();
		Vector3 globalMousePos;
		// If the screen point cannot be projected onto the plane, the ghost keeps its last
		// position.
		if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_DraggingPlane, data.position, data.pressEventCamera, out globalMousePos))
		{
			rt.position = globalMousePos;
			rt.rotation = m_DraggingPlane.rotation;
		}
	}
	
	public void OnEndDrag(PointerEventData eventData)
	{
		if (m_DraggingIcon != null)
			Destroy(m_DraggingIcon);
		// The EventSystem sends OnDrop before OnEndDrag, so drop targets still see go during the
		// drop.
		DragMe.go = null;

		if(ultra)	ultra.SetActive(false);
		if(ssss)	ssss.SetActive(false);
		if(aPointer)	aPointer.SetActive(false);
		if (m_DraggingIcon != null)
			Destroy(m_DraggingIcon);
	}

	/// <summary>
	/// Returns the T on go itself, or else on its nearest ancestor that has one. Returns null when
	/// go is null or no such component exists. OnBeginDrag uses it to find the Canvas that holds
	/// the ghost.
	/// </summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		var comp = go.GetComponent<T>();
		
		if (comp != null)
			return comp;
		
		
		var t = go.transform.parent;
		while (t != null && comp == null)
		{
			comp = t.gameObject.GetComponent<T>();
			t = t.parent;
		}
		return comp;
	}
}
