/*
 * Places the die camera's viewport once, at start, near the top-right corner; windows narrower
 * than 2:3 shrink it in proportion to their width/height ratio.
 */
using UnityEngine;

public class DieCamera : MonoBehaviour 
{
	void Start () 
	{
		float targetAspect = 2f / 3f;
        float windowAspect = (float)Screen.width / Screen.height;
        float scaleheight = windowAspect / targetAspect;

		// Example: 1080×1920 gives an aspect of 0.5625 and a scaleheight of 0.84, so the rect is
		// 186×155 and its left edge sits 219 px in from the right edge.
		if(scaleheight < 1.0f)
		{
			float x = 390 * windowAspect;
			float y = 400 * windowAspect;
			float width = 330 * windowAspect;
			float height = 275 * windowAspect;
			gameObject.GetComponent<Camera>().pixelRect = new Rect(Screen.width - x, Screen.height - y, width, height);
		}
		else 
		{
			float x = 410;
			float y = 420;
			float width = 330;
			float height = 275;
			gameObject.GetComponent<Camera>().pixelRect = new Rect(Screen.width - x, Screen.height - y, width, height);
		}
	}
}
