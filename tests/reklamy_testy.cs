/*
 * xUnit tests drive the ad code through the level base class. Each test loads an ad with
 * admobdemo's static calls, shows it, advances play with hraj, then checks the cover object,
 * counted close events, PlayerPrefs and the reload state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class reklamy_testy : level {

   /// <summary>
   /// Looked up again on every access, so it reports the object's current active state.
   /// </summary>
   GameObject zakrytie => GameObject.Find ("Canvas_singleton").transform.Find ("zakrytie_reklama").gameObject;
   int zatvorene;

   public reklamy_testy () {
      // Counts every close event raised by the interstitial.
      admobdemo.interstitial.OnAdClosed += (sender, args) => zatvorene++;
   }

   [Fact]
   public void interstitial_zakryje_obrazovku_ukaze_sa_a_nacita_dalsiu () {
      admobdemo.nacitaj_reklamu ();
      admobdemo.ukaz_reklamu ();
      // After 10 steps the cover is active and half filled (0.5, to 3 decimals), and the ad is not
      // yet closed. Play then continues for 11 more steps.
      hraj (10);
      Assert.True (zakrytie.activeSelf);
      Assert.Equal (0.5f, zakrytie.GetComponent<Image> ().fillAmount, 3);
      Assert.Equal (0, zatvorene);
      hraj (11);
      Assert.Equal (1, zatvorene);
      Assert.False (zakrytie.activeSelf);
      Assert.True (admobdemo.interstitial.IsLoaded ());
   }

   [Fact]
   public void nacitana_reklama_sa_nenacitava_znova () {
      admobdemo.nacitaj_reklamu ();
      int nacitane = 0;
      // Subscribed after the first load, so only a repeated load would be counted.
      admobdemo.interstitial.OnAdLoaded += (sender, args) => nacitane++;
      admobdemo.nacitaj_reklamu ();
      Assert.Equal (0, nacitane);
   }

   [Fact]
   public void no_ads_a_editor_preskocia_interstitial_ale_nie_rewarded () {
      admobdemo.nacitaj_reklamu ();
      // Editor mode, and then the no_ads pref, each make ukaz_reklamu skip the interstitial. After
      // 30 steps there is no close and no cover.
      Application.isEditor = true;
      admobdemo.ukaz_reklamu ();
      Application.isEditor = false;
      PlayerPrefs.SetInt ("no_ads", 1);
      admobdemo.ukaz_reklamu ();
      hraj (30);
      Assert.Equal (0, zatvorene);
      Assert.False (zakrytie.activeSelf);

      restore_menu_skript.dopln_lives_po_rewarded = false;
      admobdemo.nacitaj_rewarded ();
      // ukaz_rewarded is an instance method, reached through the component on the "admob" object.
      GameObject.Find ("admob").GetComponent<admobdemo> ().ukaz_rewarded ();
      Assert.True (restore_menu_skript.dopln_lives_po_rewarded);
   }

   [Fact]
   public void rewarded_doplni_zivoty_ulozi_cas_a_nacita_dalsie () {
      restore_menu_skript.dopln_lives_po_rewarded = false;
      PlayerPrefs.DeleteKey ("dopln_lives_po_rewarded");
      PlayerPrefs.DeleteKey ("restore_epoch_time");
      admobdemo.nacitaj_rewarded ();
      GameObject.Find ("admob").GetComponent<admobdemo> ().ukaz_rewarded ();
      // Read after showing, so the saved time must fall within the five seconds before it.
      int teraz = (int) System.DateTimeOffset.UtcNow.ToUnixTimeSeconds ();
      Assert.True (restore_menu_skript.dopln_lives_po_rewarded);
      Assert.Equal (1, PlayerPrefs.GetInt ("dopln_lives_po_rewarded"));
      Assert.InRange (PlayerPrefs.GetInt ("restore_epoch_time"), teraz - 5, teraz);
      Assert.True (admobdemo.rewardBasedVideo.IsLoaded ());
   }
}
