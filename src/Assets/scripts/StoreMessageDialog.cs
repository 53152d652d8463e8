/*
 * A single-instance store message popup. Start records the instance in the static smd and hides
 * it. Each Show method activates the object, sets the animator's "isShow" flag and writes one
 * message, and Close clears the flag and deactivates the object.
 */
using UnityEngine;

public class StoreMessageDialog : MonoBehaviour
{
    public static StoreMessageDialog smd;
    public Animator animator;
    public GUIText guiText;

	// Use this for initialization
	void Start () 
    {
        // smd is assigned before the object deactivates itself, so other scripts can reach the
        // hidden dialog through smd and reactivate it with a Show method.
        smd = this;
        this.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void ShowRestoreStart()
    {
        this.gameObject.SetActive(true);
        animator.SetBool("isShow", true);

        guiText.text = "Restoring transactions, please wait.";
    }

    public void ShowRestoreFinished(bool success)
    {
        this.gameObject.SetActive(true);
        animator.SetBool("isShow", true);

        if (success)
        {
            guiText.text = "Transactions restored.";
        }
        else
        {
            guiText.text = "Failed to restore transactions.";
        }
    }

    public void ShowAllLevelsUnlocked()
    {
        this.gameObject.SetActive(true);
        animator.SetBool("isShow", true);

        guiText.text = "All levels are unlocked already.";
    }


    public void ShowNoAdsPurchased()
    {
        this.gameObject.SetActive(true);
        animator.SetBool("isShow", true);

        guiText.text = "Already purchased.";
    }

    /// <summary>
    /// Close undoes the Show steps in reverse order: it clears the animator flag first, then
    /// deactivates the object.
    /// </summary>
    public void Close()
    {
        animator.SetBool("isShow", false);
        this.gameObject.SetActive(false);
    }
}
