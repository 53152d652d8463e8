/*
 * Retries the current level by loading the scene that level starts with. Unless ads are disabled,
 * the chosen scene goes through the ad scene. On that path the target name is stored in nextScene
 * before ad loads, and the plain branch loads the same target directly.
 */
using UnityEngine;

public class ScoreRetry : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Both branches map each index to the same scene, so keep them in step when adding a level.
	/// Unlike LevelStartBtn, index 0 maps to toolbox here, so retrying level 1 skips the
	/// instructions scene.
	/// </summary>
	void OnMouseDown(){
		//goes to ad scene to display ads, then to appropriate scene
		if(!LevelData.levelData.disableAds) {
			//level 1
			if(LevelData.levelData.currentLevel == 0) {
				// nextScene is written before LoadLevel so that it already holds the target when
				// the ad scene starts.
				LevelData.levelData.nextScene = "toolbox";
				Application.LoadLevel("ad");
			}
			//level 2
			else if(LevelData.levelData.currentLevel == 1) {
				LevelData.levelData.nextScene = "toolbox";
				Application.LoadLevel("ad");
			}
			//level 3
			else if(LevelData.levelData.currentLevel == 2) {
				// Indices 2, 4, 8 and 11, which are levels 3, 5, 9 and 12, restart through their
				// instructions scenes. Every other handled index goes straight to toolbox.
				LevelData.levelData.nextScene = "instructions_automatic";
				Application.LoadLevel("ad");
			}
			//level 4
			else if(LevelData.levelData.currentLevel == 3) {
				LevelData.levelData.nextScene = "toolbox";
				Application.LoadLevel("ad");
			}
			//level 5
			else if(LevelData.levelData.currentLevel == 4) {
				LevelData.levelData.nextScene = "instructions_breakable";
				Application.LoadLevel("ad");
			}
			//level 6
			else if(LevelData.levelData.currentLevel == 5) {
				LevelData.levelData.nextScene = "toolbox";
				Application.LoadLevel("ad");
			}
			//level 7
			else if(LevelData.levelData.currentLevel == 6) {
				LevelData.levelData.nextScene = "toolbox";
				Application.LoadLevel("ad");
			}
			//level 8
			else if(LevelData.levelData.currentLevel == 7) {
				LevelData.levelData.nextScene = "toolbox";
				Application.LoadLevel("ad");
			}
			//level 9
			else if(LevelData.levelData.currentLevel == 8) {
				LevelData.levelData.nextScene = "instructions_checker";
				Application.LoadLevel("ad");
			}
			//level 10
			else if(LevelData.levelData.currentLevel == 9) {
				LevelData.levelData.nextScene = "toolbox";
				Application.LoadLevel("ad");
			}
			//level 11
			else if(LevelData.levelData.currentLevel == 10) {
				LevelData.levelData.nextScene = "toolbox";
				Application.LoadLevel("ad");
			}
			//level 12
			else if(LevelData.levelData.currentLevel == 11) {
				LevelData.levelData.nextScene = "instructions_backward";
				Application.LoadLevel("ad");
			}
			else {
				// Any index outside 0 to 11 falls back to levelSelection. This includes 1000,
				// which ScoreRound shows as the bonus round.
				LevelData.levelData.nextScene = "levelSelection";
				Application.LoadLevel("ad");
			}
		}
		else {
			//level 1
			if(LevelData.levelData.currentLevel == 0) {
				Application.LoadLevel("toolbox");
			}
			//level 2
			else if(LevelData.levelData.currentLevel == 1) {
				Application.LoadLevel("toolbox");
			}
			//level 3
			else if(LevelData.levelData.currentLevel == 2) {
				Application.LoadLevel("instructions_automatic");
			}
			//level 4
			else if(LevelData.levelData.currentLevel == 3) {
				Application.LoadLevel("toolbox");
			}
			//level 5
			else if(LevelData.levelData.currentLevel == 4) {
				Application.LoadLevel("instructions_breakable");
			}
			//level 6
			else if(LevelData.levelData.currentLevel == 5) {
				Application.LoadLevel("toolbox");
			}
			//level 7
			else if(LevelData.levelData.currentLevel == 6) {
				Application.LoadLevel("toolbox");
			}
			//level 8
			else if(LevelData.levelData.currentLevel == 7) {
				Application.LoadLevel("toolbox");
			}
			//level 9
			else if(LevelData.levelData.currentLevel == 8) {
				Application.LoadLevel("instructions_checker");
			}
			//level 10
			else if(LevelData.levelData.currentLevel == 9) {
				Application.LoadLevel("toolbox");
			}
			//level 11
			else if(LevelData.levelData.currentLevel == 10) {
				Application.LoadLevel("toolbox");
			}
			//level 12
			else if(LevelData.levelData.currentLevel == 11) {
				Application.LoadLevel("instructions_backward");
			}
			else {
				// The same fallback without the ad detour, so a bonus round retry also returns to
				// level selection.
				Application.LoadLevel("levelSelection");
			}
		}	
	}
}
