/*
 * One click handler serves four kinds of dialog button, and the first flag set in the checked
 * order decides the action. The music toggle changes only the value in memory, while the sound
 * toggle also writes PlayerPrefs at once. Close writes both values and saves before hiding the
 * dialog through the instance that BgmSoundDialog registered on Start.
 */
using UnityEngine;

public class BgmSoundDialogBtns : MonoBehaviour {
	public bool BgmToggle;
	public bool SfxToggle;
	public bool CloseBtn;
	public bool OpenBtn;
	public Animator animator;

	void OnMouseDown(){
		if(BgmToggle) {
			if(LevelData.levelData.enableBgm == 1) {
				LevelData.levelData.enableBgm = 0;
				animator.SetBool("isAudioEnabled", false);
			}
			else {
				LevelData.levelData.enableBgm = 1;
				animator.SetBool("isAudioEnabled", true);
			}
		}
		else if(SfxToggle) {
			if(LevelData.levelData.enableSound == 1) {
				LevelData.levelData.enableSound = 0;
				PlayerPrefs.SetInt("enableSound", 0);
				animator.SetBool("isSFXEnabled", false);
			}
			else {
				LevelData.levelData.enableSound = 1;
				PlayerPrefs.SetInt("enableSound", 1);
				animator.SetBool("isSFXEnabled", true);
			}
		}
		else if(CloseBtn) {
			PlayerPrefs.SetInt("enableBgm", LevelData.levelData.enableBgm);
			PlayerPrefs.SetInt("enableSound", LevelData.levelData.enableSound);
			PlayerPrefs.Save();
			BgmSoundDialog.bsd.HideDialog();
		}
		else if(OpenBtn) {
			BgmSoundDialog.bsd.ShowDialog();
		}
	}
}
