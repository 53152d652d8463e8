using UnityEngine;

public class TitleAsyncLoad : MonoBehaviour
{
	private int timeLeft;
	
	// Use this for initialization
	void Start () 
	{
		timeLeft = 6;
		//every 1 second do
		InvokeRepeating("DecreaseTimeLeft", 0.0f, 1.0f);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void DecreaseTimeLeft()
	{
		timeLeft--;
		
		if(timeLeft <= 0)
		{
			CancelInvoke();
			Application.LoadLevelAsync("levelSelection");
		}
	}
}
