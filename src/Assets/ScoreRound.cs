using UnityEngine;

public class ScoreRound : MonoBehaviour {
	public TextMesh roundNumber;

	// Use this for initialization
	void Start () {
		if(LevelData.levelData.currentLevel != 1000) {
			roundNumber.text = "Level " + (LevelData.levelData.currentLevel + 1).ToString();
		}
		else {
			roundNumber.text = "Restricted Airspace Radio Bonus";
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
