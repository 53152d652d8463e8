using UnityEngine;

public class UIButtons : MonoBehaviour {
	public Animator animator;

	// Use this for initialization
	void Start () {
		if(LevelData.levelData.success && LevelData.levelData.currentLevel <= 11) {
			animator.SetBool("showNextLvl", true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
