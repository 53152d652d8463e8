/*
 * A two-letter toggle between two gear slots: usingSelfLetter picks whether gearSlots[1] or
 * gearSlots[0] supplies the letter. A click flips the choice and updates the animation, text, move
 * counts and word check. SetLetter puts the word's letter on a random side and a random letter on
 * the other, and SwapToCorrectSide flips back to that side during the automatic solve.
 */
using UnityEngine;

public class GearDoubleSlot : MonoBehaviour 
{
	public GameObject highlight;
	public Animator highlightAnimator;
	public GearSlot[] gearSlots;
	public TextMesh[] textMesh;
	public WordLevelManager wordLevelManager;
	public Animator animator;
	public bool isLeftHalf;
	public ParticleSystem effect;
	public bool usingSelfLetter;
	public int wordLetterIndex;

	void Start () 
	{
	}
	
	void Update () 
	{
	}

	/// <summary>
	/// Gear hides and shows these objects around each turn; re-enabling reapplies the animator
	/// bools.
	/// </summary>
	void OnEnable ()
	{
		UpdateAnimatorState();
	}

	void OnMouseDown()
	{
		effect.Stop();
		effect.Play();

		if (LevelData.levelData.enableSound == 1) 
		{
			audio.Stop ();
			audio.Play ();
		}

		SwapSelected();

		// A click always counts as used; SwapSelected handles moves left.
		TimeScoreManager.tsm.IncreaseMovesUsed();

		if (wordLevelManager.RecheckAllWords()) {
			TimeScoreManager.tsm.HandleNextRound(true);
		} else if (TimeScoreManager.tsm.movesLeft == 0 && !LevelData.levelData.extraMovesUsed) {
			TimeScoreManager.tsm.HandleOutOfMoves();
		} else if (TimeScoreManager.tsm.movesLeft == 0) {
			TimeScoreManager.tsm.HandleNextRound(false);
		}
	}

	public char GetLetter()
	{
		if (usingSelfLetter) 
		{
			return gearSlots[1].letter;
		} 
		else 
		{
			return gearSlots[0].letter;
		}
	}

	public void SetLetter(char let)
	{
		// wordLetterIndex is 0 or 1. The other side gets a random letter from A to Z, since
		// Random.Range's upper bound is exclusive. With the move limit on, a word letter on side 1
		// adds one move.
		wordLetterIndex = Random.Range(0, 2);
		gearSlots[wordLetterIndex].letter = let;
		gearSlots[wordLetterIndex].UpdateTextMesh();
		if (wordLetterIndex == 0) 
		{
			gearSlots[1].letter = (char)Random.Range(65, 91);
			gearSlots[1].UpdateTextMesh();
		} 
		else
		{
			gearSlots[0].letter = (char)Random.Range(65, 91);
			gearSlots[0].UpdateTextMesh();
			
			if (gearSlots[0].gear.gearManager.SetMinMoveLimit)
			{
				TimeScoreManager.tsm.IncreaseMoveLeft();
			}
		}
		
		UpdateTextMesh();
	}
	
	public void SwapSelected() 
	{
		usingSelfLetter = !usingSelfLetter;
		animator.SetTrigger ("rotate");
		UpdateAnimatorState();
		UpdateTextMesh();

		// Toggles cost no moves during the manager's automatic solve.
		if (!TimeScoreManager.tsm.gearManager.rotatingToCorrectPosition) 
		{
			TimeScoreManager.tsm.DecreaseMovesLeft();
		}
	}

	public bool SwapToCorrectSide()
	{
		// The result does not depend on isLeftHalf. The correct state is usingSelfLetter equal to
		// whether wordLetterIndex is 1, matching GetLetter, and a toggle happens only when that is
		// not met.
		if (isLeftHalf) {
			if (wordLetterIndex == 0) {
				if (usingSelfLetter) {
					SwapSelected();
					return true;
				}
			} else {
				if (!usingSelfLetter) {
					SwapSelected();
					return true;
				}
			}
		} else {
			if (wordLetterIndex == 0) {
				if (usingSelfLetter) {
					SwapSelected();
					return true;
				}
			} else {
				if (!usingSelfLetter) {
					SwapSelected();
					return true;
				}
			}
		}

		return false;
	}

	public void UpdateAnimatorState()
	{
		if (isLeftHalf)
		{
			if (usingSelfLetter)
			{
				animator.SetBool("isLeftHalf", true);
				animator.SetBool("isPointingTop", true);
			}
			else
			{
				animator.SetBool("isLeftHalf", true);
				animator.SetBool("isPointingTop", false);
			}
		}
		else
		{
			if (usingSelfLetter)
			{
				animator.SetBool("isLeftHalf", false);
				animator.SetBool("isPointingTop", true);
			}
			else
			{
				animator.SetBool("isLeftHalf", false);
				animator.SetBool("isPointingTop", false);
			}
		}
	}

	public void UpdateTextMesh()
	{
		// Whenever usingSelfLetter is true the two letters trade display positions; isLeftHalf
		// does not change the result.
		if (isLeftHalf)
		{
			if (usingSelfLetter)
			{
				textMesh[1].text = gearSlots[0].letter + "";
				textMesh[0].text = gearSlots[1].letter + "";
			}
			else
			{
				textMesh[0].text = gearSlots[0].letter + "";
				textMesh[1].text = gearSlots[1].letter + "";
			}
		}
		else
		{
			if (usingSelfLetter)
			{
				textMesh[0].text = gearSlots[1].letter + "";
				textMesh[1].text = gearSlots[0].letter + "";
			}
			else
			{
				textMesh[1].text = gearSlots[1].letter + "";
				textMesh[0].text = gearSlots[0].letter + "";
			}
		}
	}
}
