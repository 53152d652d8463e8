using UnityEngine;

public class BgmSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(LevelData.levelData.enableBgm == 1) {
			this.audio.Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
