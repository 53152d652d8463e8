using UnityEngine;

public class TimerFill : MonoBehaviour
{
	public static TimerFill timerFill;
	
	private float maxTime;
	private float resWidth;
	private float currentPercent;
	public bool decEnabled;
	
	// Use this for initialization
	void Start () 
	{
		timerFill = this;
		resWidth = Screen.width * transform.localScale.x;
		maxTime = (TimeScoreManager.tsm.maxTimeLeft - 1);
		currentPercent = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(decEnabled)
		{
			currentPercent -= Time.deltaTime / maxTime;
			Rect tempPixelInset = guiTexture.pixelInset;
			tempPixelInset.width = (currentPercent * resWidth - resWidth);
			guiTexture.pixelInset = tempPixelInset;
		}
	}
	
	public void UpdateFillBar(float percent)
	{
		decEnabled = true;
		
		//only change if the percent has changed
		if(currentPercent != percent)
		{
			currentPercent = percent;
		}
	}
}
