/*
 * Thin static wrappers over Unity's Debug.Log and Random.Range for scripts.
 */
using UnityEngine;

public class _moje : MonoBehaviour {

   public static void log (string text) {
      Debug.Log (text);
   }

   public static float random_range (float min, float max) {
      return Random.Range (min, max);
   }
}
