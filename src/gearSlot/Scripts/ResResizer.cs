/*
 * Rescales a GUI texture once so that its scale follows the texture's pixel size relative to the
 * screen. It keeps one axis of localScale and derives the other: X is kept when forced or in
 * portrait, otherwise Y.
 */
using UnityEngine;

public class ResResizer : MonoBehaviour
{
    public bool forceScaleByX;
    public bool forceScaleByY;

	// Use this for initialization
	void Start () 
    {
        if (forceScaleByX || (!forceScaleByY && Screen.width < Screen.height))
        {
            // For example, a 512x256 texture on a 1024x768 screen with X scale 0.5 gives initX =
            // 0.5 / 0.5 = 1, so Y becomes 256 / 768 × 1 ≈ 0.33.
            float initX = transform.localScale.x / ((float)guiTexture.texture.width / (float)Screen.width);
            transform.localScale = new Vector3(transform.localScale.x, (float)guiTexture.texture.height / (float)Screen.height * initX,
                                                                       transform.localScale.z);
        }
        else
        {
            float initY = transform.localScale.y / ((float)guiTexture.texture.height / (float)Screen.height);
            transform.localScale = new Vector3((float)guiTexture.texture.width / (float)Screen.width * initY,
                                               transform.localScale.y, transform.localScale.z);
        }
	}
	
}
