/*
 * Makes the victory and warning-light animators reachable through the static fC, which Start
 * assigns.
 */
using UnityEngine;

public class FlashinessContainer : MonoBehaviour {
	public static FlashinessContainer fC;

	public Animator victory;
	public Animator warningLights;


	// Use this for initialization
	void Start () {
		fC = this;
	}
}
