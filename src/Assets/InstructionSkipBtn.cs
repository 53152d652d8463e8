using UnityEngine;

public class InstructionSkipBtn : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		Application.LoadLevel("toolbox");
	}
	
}
