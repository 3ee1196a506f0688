/*
 * Two static flags, cupenie and vysenie, that tests set and reset directly.
 */
using UnityEngine;

public class move_controller_script : MonoBehaviour {

   public static int cupenie = 1; // 1 NORMALNA, 0 UCHKY
   public static bool vysenie;
}
