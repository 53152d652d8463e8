using UnityEngine;

public class Instructions : MonoBehaviour {
	public bool baseInstructions;
	public Animator animator;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		//next pg
		if(baseInstructions) {
			if(!animator.GetCurrentAnimatorStateInfo(0).IsName("i3")) {
				animator.SetTrigger("next");
			}
			//go to toolbox
			else {
				Application.LoadLevel("toolbox");
			}
		}
		else {
			Application.LoadLevel("toolbox");
		}
	}
}
