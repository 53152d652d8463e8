/*
 * Stores one character per slot and shows it through a TextMesh, which is refreshed whenever
 * SetLetter assigns it.
 */
using UnityEngine;

public class GearSlot : MonoBehaviour 
{
	public TextMesh textMesh;
	public GameObject highlight;
	public Animator highlightAnimator;
	public WordLevel wordLevel;
	public GearDoubleSlot gearDoubleSlot;
	public Gear gear;
	public char letter;

	void Start () 
	{
	}
	
	void Update () 
	{
	}

	public void SetLetter(char let)
	{
		letter = let;
		UpdateTextMesh();
	}

	public void UpdateTextMesh()
	{
		// Appending an empty string turns the char into text.
		textMesh.text = letter + "";
	}
}
