using UnityEngine;

public class StartGame : MonoBehaviour {
	public TimeScoreManager timeScoreManager;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void StartCountdown(){
		//begin timer countdown
		timeScoreManager.StartCountdown();
	}

}
