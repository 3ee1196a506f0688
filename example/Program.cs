// The start: it does the engine's part, as Unity would. It builds a level scene, plays frames with
// Engine.Frame () and prints what each script gave.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the engine's part over the stub: postav_level builds the scene, dotyk fakes touches, and
/// each Engine.Frame plays Start, FixedUpdate and Update once.
/// </summary>
public class priklad {

   /// <summary>
   /// Creates the object with the given components under rodic and places it x, y from the parent's
   /// world position, or from the origin without a parent. A child of the camera therefore starts
   /// at the camera.
   /// </summary>
   static GameObject objekt (string meno, Transform rodic, float x, float y, params System.Type[] komponenty) {
      GameObject g = new GameObject (meno, komponenty);
      g.transform.parent = rodic;
      g.transform.position = (rodic == null ? new Vector3 (0, 0, 0) : rodic.position) + new Vector3 (x, y, 0);
      return g;
   }

   /// <summary>
   /// Builds a level scene with what the scripts look up. The controls are children of the camera,
   /// so its view keeps them under the finger. Blank objects stand for the art.
   /// </summary>
   public static void postav_level () {
      // Destroys every object already in the scene, so each build starts empty: one per test, and
      // one more mid-test in ovladanie_testy.
      SceneManager.LoadScene ("level01");
      GameObject kamera = objekt ("Main Camera", null, 0, 0, typeof (Camera));
      objekt ("head", objekt ("ragdoll_panko", null, 0, 0).transform, 0, 1);
      objekt ("bordel", null, 0, 0);
      objekt ("border_left", null, -20, 0);
      objekt ("border_right", null, 20, 0);

      GameObject ovladanie = objekt ("ovladanie", objekt ("Canvas", kamera.transform, 0, 0).transform, 0, 0);
      string[] tlacidla = { "left_btn", "right_btn", "jump_btn", "pose_btn", "tilt_left_btn", "tilt_right_btn" };
      for (int i = 0; i < tlacidla.Length; i++) {
         // x is -7 and -5 for left and right, then 5 and 7 for jump and pose and again for the
         // tilt pair, as i % 2 picks the column; y is -3 for the first four and -1 for the tilt
         // pair, above jump and pose.
         GameObject tlacidlo = objekt (tlacidla[i], ovladanie.transform, i < 2 ? -7 + 2 * i : 5 + 2 * (i % 2), i < 4 ? -3 : -1, typeof (RectTransform), typeof (BoxCollider2D));
         objekt ("obr", tlacidlo.transform, 0, 0, typeof (RectTransform));
      }
      // Added only after its buttons exist, as the stub runs Awake inside AddComponent.
      ovladanie.AddComponent<_ovladanie> ();
      kamera.AddComponent<Awesome2DCamera> ();

      objekt ("zakrytie_reklama", objekt ("Canvas_singleton", null, 0, 0).transform, 0, 0, typeof (Image)).SetActive (false);
      objekt ("admob", null, 0, 0, typeof (admobdemo));

      GameObject barel = objekt ("barel", null, 4, 0, typeof (Rigidbody), typeof (Renderer), typeof (barrel_skript));
      objekt ("vybuch01", barel.transform, 0, 0).SetActive (false);

      GameObject vlajka = objekt ("vlajka", null, -4, 0, typeof (Animation));
      vlajka.GetComponent<Animation> ().clip = new AnimationClip { length = 1f };
      vlajka.AddComponent<animation_random_start> ();
   }

   /// <summary>One finger (prst) over the button (or, with null, over no button) for one frame.</summary>
   public static void dotyk (string tlacidlo, TouchPhase faza, int prst = 0) {
      Camera kamera = Camera.main;
      Vector3 rozdiel = new Vector3 (0, 0, 0);
      // Offset of the button from the camera in world units; the controls move with the camera, so
      // it holds wherever the camera goes. With null it stays 0, the screen centre, where no
      // button lies.
      if (tlacidlo != null) { rozdiel = GameObject.Find ("ovladanie/" + tlacidlo).transform.position - kamera.transform.position; }
      // Pixels per world unit for the orthographic view: 1080 / (2 · 5) = 108.
      float pixely = Screen.height / (2 * kamera.orthographicSize);
      // Turns the offset back into a screen point, the inverse of ScreenToWorldPoint; right_btn at
      // -5, -3 gives 960 - 540 = 420 and 540 - 324 = 216.
      Vector2 bod = new Vector2 (Screen.width / 2f + rozdiel.x * pixely, Screen.height / 2f + rozdiel.y * pixely);
      // The touch lasts one frame and is cleared after it, so the next frame sees no finger.
      Input.touches = new[] { new Touch { fingerId = prst, position = bod, phase = faza } };
      Engine.Frame ();
      Input.touches = new Touch[0];
   }

   static void Main () {
      postav_level ();
      Engine.Frame ();
      _ovladanie ovladanie = GameObject.Find ("ovladanie").GetComponent<_ovladanie> ();
      dotyk ("right_btn", TouchPhase.Began);
      Vector2 smer = ovladanie.joystick01_vec ();
      Debug.Log ("joystick while the finger holds right_btn: " + smer.x + ", " + smer.y);
      dotyk ("right_btn", TouchPhase.Ended);
      smer = ovladanie.joystick01_vec ();
      Debug.Log ("joystick once it is lifted: " + smer.x + ", " + smer.y);

      GameObject.Find ("ragdoll_panko/head").transform.position = new Vector3 (30, 1, 0);
      GameObject barel = GameObject.Find ("barel");
      barel.transform.rotation = Quaternion.Euler (0, 0, 85);
      // Looked up before the loop, while the barrel still exists; after the explosion it is read
      // through this reference.
      Transform vybuch01 = barel.transform.Find ("vybuch01");
      Animation animacia = GameObject.Find ("vlajka").GetComponent<Animation> ();
      // Reached through its parent, because GameObject.Find skips objects not active in the
      // hierarchy, and the cover starts inactive.
      GameObject zakrytie = GameObject.Find ("Canvas_singleton").transform.Find ("zakrytie_reklama").gameObject;
      admobdemo.nacitaj_reklamu ();
      admobdemo.ukaz_reklamu ();

      bool hrala = false, zakryte = false, vybuchol = false;
      // 150 frames of 0.02 s make 3 s of play; cas is 1 s at frame 50.
      for (int frame = 1; frame <= 150; frame++) {
         Engine.Frame ();
         float cas = frame * Time.deltaTime;
         if (!hrala && animacia.isPlaying) { hrala = true; Debug.Log ("animation started at " + cas + " s, the clip is 1 s"); }
         if (zakrytie.activeSelf && frame % 5 == 0) { zakryte = true; Debug.Log ("ad cover fill at " + cas + " s: " + zakrytie.GetComponent<Image> ().fillAmount); }
         else if (zakryte && !zakrytie.activeSelf) { zakryte = false; Debug.Log ("ad closed at " + cas + " s, cover hidden, loaded again: " + admobdemo.interstitial.IsLoaded ()); }
         // !barel turns true once the barrel is destroyed, as Object's bool conversion treats a
         // destroyed object as null.
         if (!vybuchol && !barel) { vybuchol = true; Debug.Log ("barrel exploded at " + cas + " s, vybuch01 under " + vybuch01.parent.name + ", shown: " + vybuch01.gameObject.activeSelf); }
      }
      // Half the view is orthographicSize 5 times the 1920/1080 aspect, about 8.89, so a camera
      // kept inside the border sits near 20 - 8.89 = 11.11.
      Debug.Log ("camera x " + Camera.main.transform.position.x + " against border_right 20, half the view " + (5f * Screen.width / Screen.height));

      admobdemo.nacitaj_rewarded ();
      GameObject.Find ("admob").GetComponent<admobdemo> ().ukaz_rewarded ();
      Debug.Log ("after the rewarded video: refill flag " + restore_menu_skript.dopln_lives_po_rewarded + ", saved " + PlayerPrefs.GetInt ("dopln_lives_po_rewarded") + ", saved time " + PlayerPrefs.GetInt ("restore_epoch_time"));

      _game.well_done_vybehlo = true;
      Engine.Frame ();
      Debug.Log ("after the win the control panel is shown: " + ovladanie.gameObject.activeSelf);
   }
}
