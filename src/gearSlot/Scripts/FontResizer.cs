/*
 * Rescales a GUI text's font size once, from a 1280 by 720 reference. It scales by screen width
 * when forceScaleByX is set, or in portrait unless forceScaleByY is set; otherwise it scales by
 * height.
 */
using UnityEngine;

public class FontResizer : MonoBehaviour
{
    public bool forceScaleByX;
    public bool forceScaleByY;

	// Use this for initialization
	void Start () 
    {
        if (forceScaleByX || (!forceScaleByY && Screen.width < Screen.height))
        {
            double orgResX = 1280;
           
            // For example, size 40 on a 640-wide screen gives 40 × 640 / 1280 = 20.
            guiText.fontSize = (int)(guiText.fontSize * (1.0 / orgResX) * Screen.width);
        }
        else
        {
            double orgResY = 720;
            
            guiText.fontSize = (int)(guiText.fontSize * (1.0 / orgResY) * Screen.height);
        }
	}
	
}
