using UnityEngine;

public class PowerButtonRotation : MonoBehaviour {
	public GameObject parentGO;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		this.transform.localEulerAngles = new Vector3(0,0,-parentGO.transform.localEulerAngles.z);
	}
}
