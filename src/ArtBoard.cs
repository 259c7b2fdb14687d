/*
 * Lets the pointer draw red strokes onto a texture shown in a UI image. Pressing starts
 * KeepDrawing every 0.05 s; each call samples the mouse, draws a line from the previous sample to
 * the new one, and rebuilds the image's sprite. Releasing calls tex.Apply and stops the repeat.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ArtBoard : MonoBehaviour,IPointerEnterHandler, IPointerExitHandler,  IPointerDownHandler, IPointerUpHandler  {


	public RectTransform rt;
	public Texture2D tex;
	public Image img;
	

	/// <summary>
	/// lastPoint carries the previous sample forward, so consecutive samples join into one
	/// continuous stroke.
	/// </summary>
	Vector2 lastPoint,point;




	public void OnPointerDown (PointerEventData eventData){
		lastPoint = Input.mousePosition;
		InvokeRepeating("KeepDrawing",0, 0.05f) ;
	}

	public void OnPointerEnter (PointerEventData eventData){
	}  

	void KeepDrawing()
	{	
		print("PPPPPPPPP"+ Input.mousePosition);
		 point =Input.mousePosition;
		 print("0\t" + lastPoint + "\t\n1" + point);
		DrawLine(tex,(int)(lastPoint.x),(int)(lastPoint.y),(int)(point.x),(int)(point.y),Color.red);
		lastPoint = point;
		
		img.sprite = Sprite.Create(tex,new Rect(0,0,tex.width,tex.height),new Vector2(0.5f,0.5f));
		Color color = img.color;
		color.a=1;
		img.color = color;
	}
	public void OnPointerUp (PointerEventData eventData){
		tex.Apply();
		CancelInvoke();
		
	}

	public void OnPointerExit (PointerEventData eventData){
	}



// Use this for initialization
	void Start () {
		// Replaces any assigned texture with one as wide as the screen and 73% as tall as that
		// width; for example, a 1000 px wide screen gives 1000x730.
		tex = new Texture2D(Screen.width, (int) (Screen.width * 0.73f));
	}
	
	
	/// <summary>
	/// Integer Bresenham line: dx and dy are doubled so the half-step test needs no fractions. The
	/// loop stops one pixel short of (x1,y1). Tracing (0,0) to (4,2) gives dx=8, dy=4 and
	/// fraction=0, and sets (0,0), (1,1), (2,1) and (3,2).
	/// </summary>
	void DrawLine(Texture2D tex, int x0, int y0, int x1, int y1, Color col) {
		int dy = y1-y0;
		int  dx = x1-x0;
		int stepx, stepy;
		
		if (dy < 0) {dy = -dy; stepy = -1;} else {stepy = 1;}
		if (dx < 0) {dx = -dx; stepx = -1;} else {stepx = 1;}
		dy <<= 1;
		dx <<= 1;
		
		float fraction =0;
		
		tex.SetPixel(x0, y0, col);
		if (dx > dy) {
			fraction = dy - (dx >> 1);
			while (Mathf.Abs(x0 - x1) > 1) {
				if (fraction >= 0) {
					y0 += stepy;
					fraction -= dx;
				}
				x0 += stepx;
				fraction += dy;
				tex.SetPixel(x0, y0, col);
			}
		} else {
			fraction = dx - (dy >> 1);
			while (Mathf.Abs(y0 - y1) > 1) {
				if (fraction >= 0) {
					x0 += stepx;
					fraction -= dy;
				}
				y0 += stepy;
				fraction += dx;
				tex.SetPixel(x0, y0, col);
			}
		}
	}
	
}
