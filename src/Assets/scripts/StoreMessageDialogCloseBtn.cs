using UnityEngine;

public class StoreMessageDialogCloseBtn : MonoBehaviour
{

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void OnMouseDown()
    {
        StoreMessageDialog.smd.Close();
    }
}
