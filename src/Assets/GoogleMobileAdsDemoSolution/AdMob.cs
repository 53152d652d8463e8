/*
 * Loads an interstitial ad, shows it once it is ready, then loads the next scene. Start begins a
 * one-second countdown that also loads the next scene when it runs out, unless the ad loads or
 * opens first and cancels it. Update shows the ad only once. Closing the ad, or failing to load
 * it, destroys the ad and loads the next scene.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class AdMob : MonoBehaviour {

	private InterstitialAd interstitial;
	/// <summary>
	/// Update sees IsLoaded stay true on every frame after loading, so this flag limits it to one
	/// Show call.
	/// </summary>
	private bool stop;
	private int timeLeft;


	// Use this for initialization
	void Start () {
		this.interstitial = new InterstitialAd("ca-app-pub-0000000000000000/0000000000");
		this.interstitial.AdLoaded += HandleInterstitialLoaded;
		this.interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		this.interstitial.AdOpened += HandleInterstitialOpened;
		this.interstitial.AdClosing += HandleInterstitialClosing;
		this.interstitial.AdClosed += HandleInterstitialClosed;
		this.interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		
		// Load the interstitial with the request.
		this.interstitial.LoadAd (request);

		timeLeft = 10;
		// The first tick runs at once, so timeLeft reaches 0 on the tenth call, about nine seconds
		// after Start.
		InvokeRepeating("DecreaseTimeLeft", 0.0F, 1.0F);
	}

	void Update() {
		if (this.interstitial.IsLoaded () && stop == false) {
			this.interstitial.Show ();
			stop = true;
		}
	}

	public void DecreaseTimeLeft() {
		timeLeft--;
		
		if (timeLeft <= 0) {
			Application.LoadLevel(LevelData.levelData.nextScene);
		}
	}
	
	public void HandleInterstitialLoaded(object sender, EventArgs args){
		// Cancelling the countdown keeps the timer from switching scenes while the loaded ad waits
		// to be shown.
		CancelInvoke();
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
		interstitial.Destroy();
		Application.LoadLevel(LevelData.levelData.nextScene);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args){
		CancelInvoke();
	}
	
	void HandleInterstitialClosing (object sender, EventArgs args){
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args) {
		interstitial.Destroy();
		Application.LoadLevel(LevelData.levelData.nextScene);
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args){
	}

}
