/*
 * Start publishes this instance through the static bld, and ShowDialog and HideDialog toggle the
 * animator's isShow flag.
 */
using UnityEngine;

public class BonusLevelDialog : MonoBehaviour {
	public static BonusLevelDialog bld;
	
	public Animator animator;
	// Use this for initialization
	void Start () {
		bld=this;
	}

	public void ShowDialog() {
		animator.SetBool("isShow",true);
		
	}
	
	public void	HideDialog() {
		animator.SetBool("isShow",false);
	}
}
