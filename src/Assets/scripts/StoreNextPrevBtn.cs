/*
 * A store paging button that switches between two item pages and tells the cancel button which
 * page is showing. It then hides itself and shows its counterpart.
 */
using UnityEngine;

public class StoreNextPrevBtn : MonoBehaviour
{
    public bool nextBtn;
    public GameObject otherButton;
    public GameObject itemSelection;
    public GameObject itemSelection2;
    public StoreItemCancelBtn cancelBtn;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnMouseDown()
    {
        if (nextBtn)
        {
            itemSelection.SetActive(false);
            itemSelection2.SetActive(true);
            cancelBtn.secondPage = true;
        }
        else
        {
            itemSelection.SetActive(true);
            itemSelection2.SetActive(false);
            cancelBtn.secondPage = false;
        }

        // Only the opposite button is left visible, because with two pages only one direction is
        // possible from either page.
        otherButton.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
