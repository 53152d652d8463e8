/*
 * Picks a score tier for the results animator from the shared level data: 0 when the level failed,
 * otherwise 1 to 3.
 */
using UnityEngine;

public class ScoreBar : MonoBehaviour {
	public Animator scoreBar;
	// Use this for initialization
	void Start () {
		if(!LevelData.levelData.success) {
			scoreBar.SetInteger("value", 0);
		}
		else if((float)LevelData.levelData.score/(float)LevelData.levelData.maxScore >= 0.66) {
			// Score over max: 7 of 10 gives 3, 5 of 10 gives 2, 2 of 10 gives 1.
			scoreBar.SetInteger("value", 3);
		}
		else if((float)LevelData.levelData.score/(float)LevelData.levelData.maxScore >= 0.33) {
			scoreBar.SetInteger("value", 2);
		}
		else {
			scoreBar.SetInteger("value", 1);
		}							 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
