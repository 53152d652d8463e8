/*
 * Restarts the attached particle system and switches its emission on.
 */
using UnityEngine;

public class Highlight : MonoBehaviour {

	private void TriggerParticle()
	{
		particleSystem.Stop();
		particleSystem.Play();
		particleSystem.enableEmission = true;
	}
}
