using UnityEngine;

public class ForfeitYesNoBtn : MonoBehaviour {
	public bool YesBtn;
	public Animator forfeitDialog;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	}

	void OnMouseDown() {
		if (YesBtn) {
			TimeScoreManager.tsm.HandleNextRound(false);
			forfeitDialog.SetBool("showUI",false);
		}
		else {
			forfeitDialog.SetBool("showUI",false);
			InputBlocker.inputBlocker.gameObject.SetActive(false);
		}
	}
}
