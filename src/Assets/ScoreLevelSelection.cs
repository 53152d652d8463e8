using UnityEngine;

public class ScoreLevelSelection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		if(!LevelData.levelData.disableAds) {
			LevelData.levelData.nextScene = "levelSelection";
			Application.LoadLevel("ad");
		}
		else {
			Application.LoadLevel("levelSelection");
		}
	}
}
