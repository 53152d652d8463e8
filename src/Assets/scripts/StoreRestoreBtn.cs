using UnityEngine;
using Soomla.Store;

public class StoreRestoreBtn : MonoBehaviour
{

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnMouseDown()
    {
        SoomlaStore.RestoreTransactions();
        StoreMessageDialog.smd.ShowRestoreStart();
    }
}
