using UnityEngine;
using System;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
using UnityEngine.UI; 

public class MultVid : MonoBehaviour
{
	private bool loadingVideo = false;
	private InterstitialAd interstitial;
	private float timeLeft;
	public float timer = 20;
	private int counter = 0;
	public ToTracks toTracks;
	public Text text;

	void Start()
	{
		timeLeft = timer;
	}

	void Update()
	{
		if (loadingVideo && !interstitial.IsLoaded () && timeLeft > 0) 
		{

			timeLeft -= Time.deltaTime;
			counter++;
			if (counter < 20)
				text.text = "Loading.";
			else if (counter < 40)
				text.text = "Loading..";
			else if (counter < 60)
				text.text = "Loading...";
			else
				counter = 0;
		} 
		else if (loadingVideo && interstitial.IsLoaded()) 
		{
			interstitial.Show ();
			timeLeft = timer;
			loadingVideo = false;
			text.text = "Done";
			toTracks.runWith2X ();
		}
		else if (loadingVideo) 
		{
			timeLeft = timer;
			loadingVideo = false;
			text.text = "Can't load video";
		}
	}

	// The ad goes with the scene.
	void OnDestroy ()
	{
		if (interstitial != null)
			interstitial.Destroy ();
	}

	public void PushMult()
	{
		RequestInterstitial ();
		loadingVideo = true;
		text.text = "Loading video";
		Debug.Log ("Loading video");
	}

	public void RequestInterstitial()
	{
		#if UNITY_ANDROID
		string adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
		#elif UNITY_IPHONE
		string adUnitId = "INSERT_IOS_BANNER_AD_UNIT_ID_HERE";
		#else
		string adUnitId = "unexpected_platform";
		#endif

		// Destroy the previous ad before a new one takes its place.
		if (this.interstitial != null)
			this.interstitial.Destroy ();

		// Initialize an InterstitialAd.
		this.interstitial = new InterstitialAd(adUnitId);

		// Called when an ad request has successfully loaded.
		this.interstitial.OnAdLoaded += HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		this.interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		// Called when an ad is shown.
		this.interstitial.OnAdOpening += HandleInterstitialOpened;
		// Called when the ad is closed.
		this.interstitial.OnAdClosed += HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		this.interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

		// Load the interstitial with the request.
		this.interstitial.LoadAd(createAdRequest());
	}

	AdRequest createAdRequest ()
	{
		return new AdRequest.Builder ()
			.AddTestDevice ("YOUR_TEST_DEVICE_ID")
			.AddKeyword ("game")
			.SetGender (Gender.Unknown)
			.SetBirthday (new DateTime (1995, 1, 1))
			.TagForChildDirectedTreatment (false)
			.AddExtra ("color_bg", "9B30FF")
			.Build ();
	}

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLoaded event received.");
	}
    
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosed event received");
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLeftApplication event received");
	}
}
