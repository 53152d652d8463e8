/*
 * Starts the chosen level by loading a scene picked from the zero-based currentLevel. Levels that
 * bring in a new mechanic go through an instructions scene first, and the rest open toolbox
 * directly.
 */
using UnityEngine;

public class LevelStartBtn : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Only indices 0 to 11 are handled, so any other value makes the click do nothing. ScoreRetry
	/// keeps a similar mapping, but there index 0 goes straight to toolbox, so change both
	/// together.
	/// </summary>
	void OnMouseDown(){
		//Level 1
		if(LevelData.levelData.currentLevel == 0) {
			Application.LoadLevel("instructions");
		}
		//Level 2
		else if(LevelData.levelData.currentLevel == 1) {
			Application.LoadLevel("toolbox");
		}
		//Level 3
		else if(LevelData.levelData.currentLevel == 2) {
			Application.LoadLevel("instructions_automatic");
		}
		//Level 4
		else if(LevelData.levelData.currentLevel == 3) {
			Application.LoadLevel("toolbox");
		}
		//Level 5
		else if(LevelData.levelData.currentLevel == 4) {
			Application.LoadLevel("instructions_breakable");
		}
		//Level 6
		else if(LevelData.levelData.currentLevel == 5) {
			Application.LoadLevel("toolbox");
		}
		//Level 7
		else if(LevelData.levelData.currentLevel == 6) {
			Application.LoadLevel("toolbox");
		}
		//Level 8
		else if(LevelData.levelData.currentLevel == 7) {
			Application.LoadLevel("toolbox");
		}
		//Level 9
		else if(LevelData.levelData.currentLevel == 8) {
			Application.LoadLevel("instructions_checker");
		}
		//Level 10
		else if(LevelData.levelData.currentLevel == 9) {
			Application.LoadLevel("toolbox");
		}
		//Level 11
		else if(LevelData.levelData.currentLevel == 10) {
			Application.LoadLevel("toolbox");
		}
		//Level 12
		else if(LevelData.levelData.currentLevel == 11) {
			Application.LoadLevel("instructions_backward");
		}
	}
}
