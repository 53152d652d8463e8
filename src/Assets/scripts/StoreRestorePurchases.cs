using UnityEngine;
using Soomla.Store;

public class StoreRestorePurchases : MonoBehaviour
{

	// Use this for initialization
	void Start () 
    {
        SoomlaStore.RestoreTransactions();
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
