/*
 * Drives a drawing-board editor. fIndexBoard selects one of DrawingBoards, opens BoardCanvas and
 * resets the board's child Images to the first sprite or colour in each set. Each fButton method
 * then applies a choice to both a preview Image and the selected board's child, and sets one
 * RoomManager.progress flag, from slot 5 to slot 9. fSetxtureSave captures part of the screen into
 * tex[0] and shows it on iArtBoard.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class PopUpManager : MonoBehaviour {
	public GameObject[] bMenus;
	public Transform[] DrawingBoards;
	public float a,b;
	public Color[] color;
	public Texture2D test;
	public Sprite[] sSplatter, sAnimal, sSilhoutte, sFrames;
	public Image iFrame, iAnimal, iSilhoutte, iBoard, iSplatter, iArtBoard;
	public Texture2D[] tex ;
	public GameObject BoardCanvas, kittenBoardButtons;
	int indexBoard;
	// Use this for initialization
	void Start () 
	{
		// Texture sizes come from the screen size at start. On a 1920x1080 screen, tex[0] is
		// 1900x432 and the others are 1536x432.
		tex = new Texture2D[4];
		tex[0] = new Texture2D((int)(Screen.width*0.99f),(int)(Screen.height*0.4f));
		tex[1] = new Texture2D((int)(Screen.width*0.8f),(int)(Screen.height*0.4f));
		tex[2] = new Texture2D((int)(Screen.width*0.8f),(int)(Screen.height*0.4f));
		tex[3] = new Texture2D((int)(Screen.width*0.8f),(int)(Screen.height*0.4f));

	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	public void fButtonMain(int ii)
	{
		ActiveManager(ii, bMenus);
	}
	public void ActiveManager(int ii, GameObject[] goi)
	{
		for(int i = 0; i<= goi.Length-1; i++)
		{
			if(i!=ii)
			{goi[i].SetActive (false);}
			else{goi[i].SetActive (true);}
		}
	}
	public void fButtonBoardColor(int ii)
	{
		RoomManager.progress[5] =  true;
		// color holds Color structs, so this writes alpha 1 into the stored entry itself before it
		// is used.
		color[ii].a = 1;
		iBoard.color = color[ii]; 
		DrawingBoards[indexBoard].Find("WB").GetComponent<Image>().color = color[ii];
		DrawingBoards[indexBoard].Find("WB").GetComponent<Image>().enabled = true;
	}
	public void fButtonSheet(int ii)
	{
		RoomManager.progress[6] =  true;
		// sAnimal sprites fill the silhouette slots and sSilhoutte sprites fill the animal slots,
		// here and in fButtonAnimal and fIndexBoard.
		iSilhoutte.sprite = sAnimal[ii];
		DrawingBoards[indexBoard].Find("silhoutes").GetComponent<Image>().sprite = sAnimal[ii];
		DrawingBoards[indexBoard].Find("silhoutes").GetComponent<Image>().enabled = true;
		
	}
	public void fButtonSplatter(int ii)
	{
		RoomManager.progress[7] =  true;
		iSplatter.sprite = sSplatter[ii];
		DrawingBoards[indexBoard].Find("splatter").GetComponent<Image>().sprite = sSplatter[ii];
		DrawingBoards[indexBoard].Find("splatter").GetComponent<Image>().enabled = true;
	}
	public void fButtonAnimal(int ii)
	{
		RoomManager.progress[8] =  true;
		iAnimal.sprite = sSilhoutte[ii];
		DrawingBoards[indexBoard].Find("animal").GetComponent<Image>().sprite = sSilhoutte[ii];
		DrawingBoards[indexBoard].Find("animal").GetComponent<Image>().enabled = true;
	}
	public void fButtonFrames(int ii)
	{
		
		RoomManager.progress[9] =  true;	
		iFrame.sprite = sFrames[ii];
		DrawingBoards[indexBoard].Find("frame").GetComponent<Image>().sprite = sFrames[ii];
		DrawingBoards[indexBoard].Find("frame").GetComponent<Image>().enabled = true;
	}
	public void fSetxtureSave()
	{
		
		StartCoroutine(SaveTexture());
	}
	IEnumerator SaveTexture()
	{
		// ReadPixels needs the frame fully rendered, so the capture waits for the end of the
		// frame.
		yield return new WaitForEndOfFrame();
		// The capture starts 6% from the left and halfway up the screen, and spans 99% of the
		// width and 38% of the height. On 1920x1080, that is x=115.2, y=540, w=1900.8, h=410.4,
		// written to tex[0] at its origin.
		tex[0].ReadPixels(new Rect(Screen.width * 0.06f ,Screen.height *0.5f, Screen.width*0.99f, Screen.height*0.38f), 0 , 0);
		tex[0].Apply();
		var sp = Sprite.Create(tex[0], new Rect(0, 0, tex[0].width, tex[0].height), new Vector2(0.5f, 0.5f));
		iArtBoard.sprite = sp;
		BoardCanvas.SetActive(false);
	}
	/// <summary>
	/// The fButton methods all write to DrawingBoards[indexBoard], which stays 0 until this method
	/// sets it.
	/// </summary>
	public void fIndexBoard(int ii)
	{
		AudioHandler.ado.PlayerA(14);
		indexBoard = ii;
		BoardCanvas.SetActive(true);
		kittenBoardButtons.SetActive(false);
		DrawingBoards[indexBoard].Find("frame").GetComponent<Image>().sprite = sFrames[0];
		DrawingBoards[indexBoard].Find("frame").GetComponent<Image>().enabled = true;
		DrawingBoards[indexBoard].Find("animal").GetComponent<Image>().sprite = sSilhoutte[0];
		DrawingBoards[indexBoard].Find("animal").GetComponent<Image>().enabled = true;
		DrawingBoards[indexBoard].Find("splatter").GetComponent<Image>().sprite = sSplatter[0];
		DrawingBoards[indexBoard].Find("splatter").GetComponent<Image>().enabled = true;
		DrawingBoards[indexBoard].Find("silhoutes").GetComponent<Image>().sprite = sAnimal[0];
		DrawingBoards[indexBoard].Find("silhoutes").GetComponent<Image>().enabled = true;
		color[0].a = 1;
		DrawingBoards[indexBoard].Find("WB").GetComponent<Image>().color = color[0];
		DrawingBoards[indexBoard].Find("WB").GetComponent<Image>().enabled = true;
		// The board's own Image is made fully transparent, so only its child layers show.
		DrawingBoards[indexBoard].GetComponent<Image>().color = new Color(0,0,0,0);
		
	}
	
	void OnGUI() 
	{
		
	}
	
}
