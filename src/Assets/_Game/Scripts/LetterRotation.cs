/*
 * Keeps a letter upright by cancelling its great-grandparent's z rotation each frame.
 */
using UnityEngine;

public class LetterRotation : MonoBehaviour 
{
	void Start () 
	{
	}

	void Update()
	{
		transform.localEulerAngles = new Vector3(0, 0, -transform.parent.parent.parent.localEulerAngles.z);
	}
}
