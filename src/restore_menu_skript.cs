/*
 * Holds one static flag, saved by _menu.uloz_hru as 1 or 0.
 */
using UnityEngine;

public class restore_menu_skript : MonoBehaviour {

   public static bool dopln_lives_po_rewarded;
}
