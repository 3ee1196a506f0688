using UnityEngine;

public class _game : MonoBehaviour {

   // Set once the level is won or failed.
   public static bool well_done_vybehlo, failed_vybehlo;
}
