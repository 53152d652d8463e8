using UnityEngine;

public class Score_Particles : MonoBehaviour
{
	//called when one of the fireworks ps has played
	public void PlaySoundEffect()
	{
		// Plays the AudioSource on this object, so one must be attached.
		this.audio.Play();
	}
	
}
