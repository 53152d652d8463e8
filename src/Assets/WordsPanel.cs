using UnityEngine;

public class WordsPanel : MonoBehaviour {
	public TextMesh[] textMesh;

	// Use this for initialization
	void Start () {
		for(int i=0; i<LevelData.levelData.combinedWords.Count; i++){
			textMesh[i].text = (string)LevelData.levelData.combinedWords[i];		
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
