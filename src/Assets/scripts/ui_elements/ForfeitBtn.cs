using UnityEngine;

public class ForfeitBtn : MonoBehaviour {
	public Animator forfeitDialog;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseDown() {
		if (TimeScoreManager.tsm.endingMatch == false) {
			InputBlocker.inputBlocker.gameObject.SetActive(true);
			forfeitDialog.SetBool("showUI",true);
		}
	}

	public void StartGame() {
		TimeScoreManager.tsm.StartCountdown();
	}
}
