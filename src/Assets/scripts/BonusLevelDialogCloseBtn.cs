using UnityEngine;

public class BonusLevelDialogCloseBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseDown() {
		BonusLevelDialog.bld.HideDialog();
	}
}
