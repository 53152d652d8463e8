using UnityEngine;
using Soomla;
using Soomla.Store;

public class StoreCloseBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		SoomlaStore.StopIabServiceInBg();
		Application.LoadLevel("levelSelection");
	} 
}
