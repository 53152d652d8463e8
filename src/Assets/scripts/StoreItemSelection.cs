/*
 * A store item button. A click shows the icon and description panel, fills in the text and price
 * for the item picked by its flags, and hides the selection list and the paging buttons.
 */
using UnityEngine;

public class StoreItemSelection : MonoBehaviour
{
    public bool extraTime;
    public bool extraMoves;
    public bool setGear;
    public bool unlockLevels;
    public bool removeAds;
    
    public GameObject itemIcon;
    public GUIText itemDescription;
    public GUIText itemCost;
	
    public GameObject itemSelection;
    public GameObject description;
    public GameObject prevButton;
    public GameObject nextButton;
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown()
	{
        itemIcon.SetActive(true);
        description.SetActive(true);
		
        // The flags are checked in the order extraTime, extraMoves, setGear, unlockLevels, and the
        // first one set wins. If none is set, the remove-ads text is shown, so removeAds itself is
        // never read.
        if(extraTime)
        {
            itemDescription.text = "Adds an additional 2/3 \nof the maximum time if \nthe timer reaches 0.";
            itemCost.text = "$0.99";
        }
        else if(extraMoves)
        {
            itemDescription.text = "Resets move limit count.";
            itemCost.text = "$0.99";
        }
        else if(setGear)
        {
            itemDescription.text = "One randomly chosen \ngear is automatically \nset in the correct \norientation upon \nstarting the game.";
            itemCost.text = "$0.99";
        }
		else if(unlockLevels)
		{
			itemDescription.text = "Unlock all levels in the \ngame.";
            itemCost.text = "$1.99";
		}
        else
        {
            itemDescription.text = "Remove all ads from \nthe game.";
            itemCost.text = "$0.99";
        }
		
		// The paging buttons are hidden along with the list, so only the icon and description
		// panel stay visible.
		prevButton.SetActive(false);
		nextButton.SetActive(false);
		itemSelection.SetActive(false);
	}
}
