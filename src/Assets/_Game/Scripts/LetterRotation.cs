using UnityEngine;

public class LetterRotation : MonoBehaviour 
{
	public LetterRotation () 
	{
	}

	void Start () 
	{
	}

	void Update()
	{
		transform.localEulerAngles = new Vector3(0, 0, -gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.localEulerAngles.z);
	}
}
