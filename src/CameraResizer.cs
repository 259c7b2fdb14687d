/*
 * Sets the camera's viewport once at start so the target aspect ratio fits the screen, with bars
 * above and below or at the sides.
 */
using UnityEngine;

public class CameraResizer : MonoBehaviour {

    public Vector2 ratio;

	void Start () {
        float x = ratio.x / ratio.y;
        float y = (float)Screen.width / (float)Screen.height;
        float s = y / x;
        Camera cam = GetComponent<Camera>();
        // For a 16:9 ratio on a 4:3 screen, s is 0.75, so the height is 0.75 starting at y 0.125.
        if (s < 1)
        {
            Rect rec = cam.rect;
            rec.width = 1;
            rec.height = s;
            rec.x = 0;
            rec.y = (1 - s) / 2f;
            cam.rect = rec;
        }
        else
        {
            float cwidth = 1 / s;
            Rect rec = cam.rect;
            rec.width = cwidth;
            rec.height = 1;
            rec.x = (1 - cwidth) / 2f;
            rec.y = 0;
            cam.rect = rec;
        }
	}
	
}
