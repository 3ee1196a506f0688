/*
 * Loads and shows Google Mobile Ads interstitial and rewarded video ads through static members
 * that outlive scene loads. On its first run only, Start creates the interstitial and rewarded
 * objects and subscribes the handlers. The static load and show methods return early while those
 * objects are null, so Start must run first. An interstitial is shown after a 0.4 s fill animation
 * on the cover, and closing it builds and loads a fresh one. A rewarded video reloads after
 * closing or failing, and granting the reward restores lives.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class admobdemo : MonoBehaviour {

	public static bool testovanie_admob = false; // test reklamy mozeme zapni/vypinat
	public static string interstitial_id = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	public static string rewarded_id = "YOUR_REWARDED_AD_UNIT_ID";
	public static string device_id_admob = "YOUR_TEST_DEVICE_ID";
	public static InterstitialAd interstitial;
	public static RewardBasedVideoAd rewardBasedVideo;
	public static bool handlers_nacitane;
	public static GameObject zakrytie_reklama;


	void Start () {
		zakrytie_reklama = GameObject.Find ("Canvas_singleton").transform.Find ("zakrytie_reklama").gameObject;

		// Test mode swaps in the test ad unit IDs before the objects are created, so it must be
		// set before the first Start.
		if(testovanie_admob){
			interstitial_id  = "ca-app-pub-3940256099942544/1033173712";
			rewarded_id = "ca-app-pub-3940256099942544/5224354917";
		}
		///////PRIPRAVNENA INTERSTITIAL/// LEN RAZ
		if (!handlers_nacitane) {
			interstitial = new InterstitialAd(interstitial_id);
			rewardBasedVideo = RewardBasedVideoAd.Instance;
		
			interstitial.OnAdLoaded += HandleInterstitialLoaded;
			interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
			interstitial.OnAdClosed += HandleInterstitialClosed;
		}
		 // handlers_nacitane keeps later instances of this script from creating a second
		 // interstitial or adding duplicate handlers.
		 if (!handlers_nacitane) {
			rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
			rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
			rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
			rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
			handlers_nacitane = true;
		}
	}

	public static void nacitaj_reklamu() {
		_moje.log ("nacitaj_reklamu()");
		print ("nacitaj_reklamu()");
		if (interstitial == null) {return;}

		// Loading is skipped if an ad is already waiting.
		if (interstitial != null && interstitial.IsLoaded()) { _moje.log ("reklama uz je nacitana - return();"); return; }
		if (!testovanie_admob) {
			AdRequest request = new AdRequest.Builder ().Build ();
			interstitial.LoadAd (request);
		} else {
			AdRequest request = new AdRequest.Builder ()
								.AddTestDevice(AdRequest.TestDeviceSimulator)
								.AddTestDevice(device_id_admob)
								.Build();
			interstitial.LoadAd (request);
		}
		
	}

	public static void ukaz_reklamu() {
	   if (PlayerPrefs.HasKey ("no_ads")) return;
		_moje.log ("ukaz_reklamu()");
		if (interstitial != null && interstitial.IsLoaded ()) {
			// Nothing is shown in the editor. Otherwise the cover is reset to empty and filled to
			// 1 over 0.4 s, and the ad is shown only when the fill completes.
			if (!Application.isEditor) {
			zakrytie_reklama.SetActive (true);
			zakrytie_reklama.GetComponent <Image>().fillAmount = 0;
			LeanTween.value (zakrytie_reklama, 0f, 1f, 0.4f).setOnUpdate ((float val) => {
				zakrytie_reklama.GetComponent <Image>().fillAmount = val;
			}).setOnComplete (() => {
				interstitial.Show ();
			});
			
			}
		}
	}
	

	/// <summary>
	/// Hides the cover even when there is no interstitial to destroy.
	/// </summary>
	public static void znic_interstitial () { _moje.log ("znic_interstitial()");
		if (interstitial != null) {
			interstitial.Destroy ();
		}

		zakrytie_reklama.SetActive (false);
	}

	public static void nacitaj_rewarded() {
		_moje.log ("nacitaj_rewarded()");
		if (rewardBasedVideo == null) {return;}
		if (rewardBasedVideo != null && rewardBasedVideo.IsLoaded()) { _moje.log ("rewarded  uz je nacitane - return();"); return; }

		if (!testovanie_admob) {
			AdRequest request = new AdRequest.Builder ().Build ();
			rewardBasedVideo.LoadAd (request, rewarded_id);
		} else {
			AdRequest request = new AdRequest.Builder ()
				 .AddTestDevice(AdRequest.TestDeviceSimulator)
				 .AddTestDevice(device_id_admob)
				 .Build();
			rewardBasedVideo.LoadAd (request, rewarded_id);
		}
	}

	public void ukaz_rewarded() {  _moje.log ("ukaz_rewarded()");
		if (rewardBasedVideo != null && rewardBasedVideo.IsLoaded()) {
			rewardBasedVideo.Show ();
		}

	}

	public static void HandleInterstitialLoaded (object sender, EventArgs args) { _moje.log("HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args) { _moje.log("HandleInterstitialFailedToLoad event received with message: " + args.Message);

	}

	/// <summary>
	/// Closing destroys the used interstitial, makes a new one and asks it to load.
	/// </summary>
	public void HandleInterstitialClosed (object sender, EventArgs args) { _moje.log("HandleInterstitialClosed event received");
	    zakrytie_reklama.SetActive (false);
		znic_interstitial();
		// Handlers are attached to each new object, because subscriptions on the destroyed one do
		// not carry over.
		interstitial = new InterstitialAd(interstitial_id);
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.OnAdClosed += HandleInterstitialClosed;
		
		nacitaj_reklamu ();

	}

	//--------------------------------- rewarded video -------------------------------------------

	public void HandleRewardBasedVideoLoaded(object sender, EventArgs args) { _moje.log("HandleRewardBasedVideoLoaded event received");
	}
	
	public static void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args) { _moje.log("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
		// Starts a new load straight after each failure.
		nacitaj_rewarded ();
	}

	public void HandleRewardBasedVideoClosed(object sender, EventArgs args) { _moje.log("HandleRewardBasedVideoClosed event received");

		nacitaj_rewarded ();
	}

	public void HandleRewardBasedVideoRewarded(object sender, Reward args) { _moje.log("HandleRewardBasedVideoRewarded event received");
		// Sets a flag for restore_menu_skript, stamps the current epoch time into _menu and saves
		// the game.
		restore_menu_skript.dopln_lives_po_rewarded = true;
		_menu.restore_epoch_time = _menu.current_epoch_time ();
		_menu.uloz_hru ();
	}
}
