/*
 * Registers the scene's single audio dialog in a static field so buttons can show or hide it, and
 * seeds animator flags from the stored audio settings.
 */
using UnityEngine;

public class BgmSoundDialog : MonoBehaviour {
	public static BgmSoundDialog bsd;
	public Animator animator;

	// Use this for initialization
	void Start () {
		bsd = this;
		if(LevelData.levelData.enableBgm == 1) {
			animator.SetBool("isAudioEnabled", true);
		}
		if(LevelData.levelData.enableSound == 1) {
			animator.SetBool("isSFXEnabled", true);
		}
	}

	public void ShowDialog(){
		animator.SetBool("isShow", true);
	}

	public void HideDialog(){
		animator.SetBool("isShow", false);
	}
}
