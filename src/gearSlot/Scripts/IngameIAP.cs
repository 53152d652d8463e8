/*
 * The in-game purchase prompt for extra moves or extra time. A Toggle method opens the toolbox
 * animation and shows the matching panel. It also points the yes button at the same item and picks
 * a description based on whether the player already owns any. While textUpdate is set, FixedUpdate
 * keeps that description in step with the owned count, and the yes/no buttons clear textUpdate
 * when the prompt closes.
 */
using UnityEngine;

public class IngameIAP : MonoBehaviour
{
    public static IngameIAP ingameIAP;
    
    public IngameYesNoBtn yesBtn;
    public IngameYesNoBtn noBtn;
    public GameObject time;
    public GameObject timeDesc1;
    public GameObject timeDesc2;
    public GameObject moves;
    public GameObject movesDesc1;
    public GameObject movesDesc2;
    public Animator animator;
    
    public bool textUpdate;
    public bool purchaseMoves;

	// Use this for initialization
	void Start () 
    {
        // The static instance through which IngameYesNoBtn reaches the animator, the Toggle
        // methods and textUpdate.
        ingameIAP = this;
	}

    void FixedUpdate()
    {
        if (textUpdate)
        {
            // Desc1 is shown when at least one item is owned and Desc2 when none are. The check
            // repeats each physics step, so a completed purchase switches the text without
            // reopening the prompt.
            if (purchaseMoves)
            {
                if (LevelData.levelData.extraMovesAmt > 0)
                {
                    movesDesc1.SetActive(true);
                    movesDesc2.SetActive(false);
                }
                else
                {
                    movesDesc1.SetActive(false);
                    movesDesc2.SetActive(true);
                }
            }
            else
            {
                if (LevelData.levelData.extraTimeAmt > 0)
                {
                    timeDesc1.SetActive(true);
                    timeDesc2.SetActive(false);
                }
                else
                {
                    timeDesc1.SetActive(false);
                    timeDesc2.SetActive(true);
                }
            }
        }
    }

    public void TogglePurchaseMoves()
    {
        textUpdate = true;
        purchaseMoves = true;
        
        // billing is set here and set back to false by the no button in IngameYesNoBtn.
        TimeScoreManager.tsm.billing = true;

        animator.SetBool("showToolbox", true);
        animator.SetBool("showConfirmBtn", true);

        time.SetActive(false);
        moves.SetActive(true);

        // Tells the shared yes button whether to spend or buy extra moves rather than extra time.
        yesBtn.outOfMoves = true;
        if (LevelData.levelData.extraMovesAmt > 0)
        {
            movesDesc1.SetActive(true);
            movesDesc2.SetActive(false);
        }
        else
        {
            movesDesc1.SetActive(false);
            movesDesc2.SetActive(true);
        }
    }

    public void TogglePurchaseTime()
    {
        textUpdate = true;
        purchaseMoves = false;
        TimeScoreManager.tsm.billing = true;

        animator.SetBool("showToolbox", true);
        animator.SetBool("showConfirmBtn", true);

        time.SetActive(true);
        moves.SetActive(false);

        yesBtn.outOfMoves = false;
        if (LevelData.levelData.extraTimeAmt > 0)
        {
            timeDesc1.SetActive(true);
            timeDesc2.SetActive(false);
        }
        else
        {
            timeDesc1.SetActive(false);
            timeDesc2.SetActive(true);
        }
    }
}
