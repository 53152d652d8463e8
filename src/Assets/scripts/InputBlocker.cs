using UnityEngine;

public class InputBlocker : MonoBehaviour {
	public static InputBlocker inputBlocker;

	void Start () {
		inputBlocker = this;
	}

	// Update is called once per frame
	void Update () {
	}
}
