using System;
using UnityEngine;

public class _menu : MonoBehaviour {

   public static int restore_epoch_time;

   public static int current_epoch_time () {
      return (int) DateTimeOffset.UtcNow.ToUnixTimeSeconds ();
   }

   // Saves at once, so that what the reward gave survives the app being closed.
   public static void uloz_hru () {
      PlayerPrefs.SetInt ("restore_epoch_time", restore_epoch_time);
      PlayerPrefs.SetInt ("dopln_lives_po_rewarded", restore_menu_skript.dopln_lives_po_rewarded ? 1 : 0);
      PlayerPrefs.Save ();
   }
}
