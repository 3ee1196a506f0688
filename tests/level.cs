using UnityEngine;
using Xunit;

// The scripts' statics outlive a scene load and the scene is one for the process: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts on the example's level, after its first frame, with what tests set reset.</summary>
public abstract class level {
   protected _ovladanie ovladanie;

   protected level () {
      _game.well_done_vybehlo = _game.failed_vybehlo = false;
      move_controller_script.cupenie = 1;
      move_controller_script.vysenie = false;
      Application.isEditor = false;
      Time.deltaTime = 0.02f;
      PlayerPrefs.DeleteKey ("no_ads");
      priklad.postav_level ();
      Engine.Frame ();
      ovladanie = GameObject.Find ("ovladanie").GetComponent<_ovladanie> ();
   }

   protected static void hraj (int frames) {
      for (int i = 0; i < frames; i++) Engine.Frame ();
   }
}
