using UnityEngine;
using Soomla;
using Soomla.Store;

public class StoreBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		SoomlaStore.StartIabServiceInBg();
		Application.LoadLevel("store");
	}
}
