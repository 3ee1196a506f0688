// Stand-in of the Google Mobile Ads plug-in, an ad service that is not rebuilt: only what admobdemo
// calls. A load makes the ad loaded at once, and Show plays a loaded ad through at once. A destroyed
// interstitial loads and shows nothing.
using System;

namespace GoogleMobileAds.Api {

   public class AdRequest {
      public const string TestDeviceSimulator = "SIMULATOR";

      public class Builder {
         public Builder AddTestDevice (string device_id) { return this; }
         public AdRequest Build () { return new AdRequest (); }
      }
   }

   public class AdFailedToLoadEventArgs : EventArgs { public string Message; }
   public class Reward : EventArgs {}

   public class InterstitialAd {
      bool loaded, destroyed;
      public event EventHandler<EventArgs> OnAdLoaded, OnAdClosed;
      public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

      public InterstitialAd (string ad_unit_id) {}
      public void LoadAd (AdRequest request) {
         if (destroyed) return;
         loaded = true;
         OnAdLoaded?.Invoke (this, EventArgs.Empty);
      }
      public bool IsLoaded () { return loaded; }
      public void Destroy () { loaded = false; destroyed = true; }

      public void Show () {
         if (!loaded) return;
         loaded = false;
         OnAdClosed?.Invoke (this, EventArgs.Empty);
      }
   }

   public class RewardBasedVideoAd {
      bool loaded;
      public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd ();
      public event EventHandler<EventArgs> OnAdLoaded, OnAdClosed;
      public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
      public event EventHandler<Reward> OnAdRewarded;

      public void LoadAd (AdRequest request, string ad_unit_id) { loaded = true; OnAdLoaded?.Invoke (this, EventArgs.Empty); }
      public bool IsLoaded () { return loaded; }

      public void Show () {
         if (!loaded) return;
         loaded = false;
         OnAdRewarded?.Invoke (this, new Reward ());
         OnAdClosed?.Invoke (this, EventArgs.Empty);
      }
   }
}
