/*
 * Pulses a text mesh by fading its first material's alpha down to 0 and back up to 1, and loads
 * the "levelSelection" scene when the object is clicked.
 */
using UnityEngine;

public class ClickToContinue : MonoBehaviour
{
	public TextMesh textMesh;
	
	private bool decreaseOpacity;

	// Use this for initialization
	void Start () 
	{
		decreaseOpacity = true;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	void FixedUpdate()
	{
		if(decreaseOpacity)
		{
			Color c = textMesh.renderer.materials[0].color;
			// At 0.01 per fixed step, one fade in either direction takes about 100 physics steps.
			c.a -= 0.01f;
			textMesh.renderer.materials[0].color = c;
			if(c.a <= 0)
			{
				decreaseOpacity = false;
			}
		}
		else if(!decreaseOpacity)
		{
			Color c = textMesh.renderer.materials[0].color;
			c.a += 0.01f;
			textMesh.renderer.materials[0].color = c;
			if(c.a >= 1)
			{
				decreaseOpacity = true;
			}
		}
	}
	
	void OnMouseDown()
	{
		Application.LoadLevel("levelSelection");
	}
}
