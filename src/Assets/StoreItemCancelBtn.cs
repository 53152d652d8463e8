/*
 * Closes an item's detail view by hiding every item panel and the description, then showing the
 * selection page again. secondPage chooses page two with its previous button, and otherwise page
 * one is shown with its next button.
 */
using UnityEngine;

public class StoreItemCancelBtn : MonoBehaviour {
	public GameObject itemSelection;
	public GameObject itemSelection2;
	public GameObject description;
	public GameObject itemLevels;
	public GameObject itemGears;
	public GameObject itemMoves;
	public GameObject itemTime;
	public GameObject itemAds;
	public GameObject nextBtn;
	public GameObject prevBtn;
	public bool secondPage;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		itemLevels.SetActive(false);
		itemGears.SetActive(false);
		itemMoves.SetActive(false);
		itemTime.SetActive(false);
		itemAds.SetActive(false);
		description.SetActive(false);
		if(!secondPage) {
			itemSelection.SetActive(true);
			nextBtn.SetActive(true);
		}
		else {
			itemSelection2.SetActive(true);
			prevBtn.SetActive(true);
		}
	}
}
