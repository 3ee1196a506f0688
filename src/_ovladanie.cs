/*
 * Turns on-screen touch buttons into held flags and a joystick-style vector for the player, and
 * keeps the button UI in step with game state. Each frame, Update raycasts every touch at its
 * world point and lets ovladanie_buttons set or clear the flags, remembering which finger pressed
 * the movement and tilt buttons. joystick01_vec reads those flags together with
 * move_controller_script state. The same Update hides or reshapes the controls when _game reports
 * the level won or failed, and rotates the pose icon to match the stance; zapni_ovladanie_tilt
 * switches between the jump and tilt layouts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class _ovladanie : MonoBehaviour {

   [HideInInspector] public bool left_down, right_down, jump_down, pose_down;
   int left_prst, right_prst, tilt_left_prst, tilt_right_prst; // the finger that pressed each held button

   /// <summary>
   /// Static, so they are shared by every instance and read as _ovladanie.tilt_left_down.
   /// </summary>
   public static bool tilt_left_down, tilt_right_down ; 

   RectTransform pose_obr;
   /// <summary>
   /// While true, holding pose adds no vertical input in joystick01_vec; Awake resets it.
   /// </summary>
   public static bool pose_btn_vyfarbeny = false;
   /// <summary>
   /// pose_btn_hore records that the icon was last turned to 180°, so a cupenie change starts only
   /// one tween; pose_btn_hore_vysenie records that the vysenie rotation has run.
   /// </summary>
   bool pose_btn_hore = true;
   bool pose_btn_hore_vysenie = false;
   RaycastHit hit;

   GameObject myCanvas;

   bool fading_failed_zapnuty = false;
   float alpha_orig = 0f;

   RectTransform tilt_right_btn;
   RectTransform tilt_left_btn;
   RectTransform jump_btn;
   
   void Awake () {

      // Statics outlive a scene load, so the flags are cleared here or they would carry over from the
      // previous level.
      pose_btn_vyfarbeny = false;
      tilt_left_down = false;
      tilt_right_down = false;

      left_down = false;
      right_down = false;
      jump_down = false;
      pose_down = false;
      pose_obr = transform.Find ("pose_btn/obr").GetComponent <RectTransform>();

      tilt_right_btn = transform.Find ("tilt_right_btn").GetComponent <RectTransform>();
      tilt_left_btn = transform.Find ("tilt_left_btn").GetComponent <RectTransform>();
      jump_btn = transform.Find ("jump_btn").GetComponent <RectTransform>();

      myCanvas = GameObject.Find("Canvas");

      // Order matters: nastav_buttony turns jump_btn on, then zapni_ovladanie_tilt(false) hides
      // the tilt buttons and leaves jump on, giving the normal layout.
      nastav_buttony ();
      zapni_ovladanie_tilt (false);
      
   }

  public void nastav_buttony () {
       transform.Find ("left_btn").gameObject.SetActive (true);
       transform.Find ("right_btn").gameObject.SetActive (true);
       transform.Find ("jump_btn").gameObject.SetActive (true);
       transform.Find ("pose_btn").gameObject.SetActive (true);

   }
 
   void Update () {
      // Touches are handled one by one, and each Began or Ended touch changes only the buttons its
      // own raycast hit, so holding left and pressing jump keep both flags set. A cancelled touch
      // counts as lifted.
      foreach (var touch in Input.touches) {
         HandleTouch (touch.fingerId, touch.position, touch.phase == TouchPhase.Canceled ? TouchPhase.Ended : touch.phase);
      }
      

      joystick01_vec ();
      cekuj_vypnutie ();
      cekuj_natocenie_pose ();
   }

   void HandleTouch (int touchFingerId, Vector3 touchPosition, TouchPhase touchPhase) {
      // A zero direction makes the raycast a point test: it reports the 2D collider under the
      // touch, or none. Moved and Stationary phases pass through but change no flag.
      RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint (touchPosition), Vector2.zero);
      ovladanie_buttons (hit, touchFingerId, touchPosition, touchPhase);
   }

   /// <summary>
   /// A button becomes pressed only on Began over it. It is released on Ended anywhere except over
   /// the buttons that are meant to be held along with it, and on the Ended of the finger that
   /// pressed it wherever that is.
   /// </summary>
   void ovladanie_buttons (RaycastHit2D hit, int touchFingerId, Vector3 touchPosition, TouchPhase touchPhase) {

      if (hit.collider != null && hit.collider.name == "left_btn") {
         if (touchPhase == TouchPhase.Began) {
            left_down = true;
            left_prst = touchFingerId;
            // Left and right exclude each other, so the newest press wins.
            right_down = false;
         }
      }
      if (left_down) {
         // Lifting a second finger from jump, pose or a tilt button must not release movement, so
         // an Ended over those buttons is ignored here, unless it is the finger that pressed left.
         if (touchFingerId == left_prst || hit.collider == null ||
             (hit.collider != null && hit.collider.name != "pose_btn" && hit.collider.name != "jump_btn" && 
               hit.collider.name != "tilt_left_btn" && hit.collider.name != "tilt_right_btn")
         ) {
            if (touchPhase == TouchPhase.Ended) {
               left_down = false;
            }
         }
      }

      if (hit.collider != null && hit.collider.name == "right_btn") {
         if (touchPhase == TouchPhase.Began) {
            right_down = true;
            right_prst = touchFingerId;
            left_down = false;
         }
      }

      if (right_down) {
         if (touchFingerId == right_prst || hit.collider == null ||
             (hit.collider != null && hit.collider.name != "pose_btn" && hit.collider.name != "jump_btn" && 
               hit.collider.name != "tilt_left_btn" && hit.collider.name != "tilt_right_btn")
         ) {
            if (touchPhase == TouchPhase.Ended) {
               right_down = false;
            }
         }
      }

      if (hit.collider != null && hit.collider.name == "jump_btn") {
         if (touchPhase == TouchPhase.Began) {
            jump_down = true;
         }
      }
      // Jump is released by any Ended touch, from any finger and anywhere, so lifting a movement
      // finger also ends a held jump.
      if (jump_down || (hit.collider != null && hit.collider.name == "jump_btn")) {
            if (touchPhase == TouchPhase.Ended) {
               jump_down = false;
            }
      }
      if (hit.collider != null && hit.collider.name == "pose_btn") {
         if (touchPhase == TouchPhase.Began) {
            pose_down = true;
         }
      }
      
      // Pose likewise clears on any Ended touch.
      if (pose_down   ) {
         if (touchPhase == TouchPhase.Ended) {
            pose_down = false;
         }
      }

      //---------------------- tilt  ---------------------
      if (hit.collider != null && hit.collider.name == "tilt_left_btn") {
         if (touchPhase == TouchPhase.Began) {
            tilt_left_down = true;
            tilt_left_prst = touchFingerId;
            tilt_right_down = false;
         }
      }
      if (tilt_left_down) {
         // Same rule as for left and right, but with the movement buttons exempt instead of the
         // tilt buttons, so steering and tilting can be held together.
         if (touchFingerId == tilt_left_prst || hit.collider == null ||
             (hit.collider != null && hit.collider.name != "pose_btn" && hit.collider.name != "jump_btn" && 
               hit.collider.name != "left_btn" && hit.collider.name != "right_btn")
         ) {
            if (touchPhase == TouchPhase.Ended) {
               tilt_left_down = false;
            }
         }
      }

      if (hit.collider != null && hit.collider.name == "tilt_right_btn") {
         if (touchPhase == TouchPhase.Began) {
            tilt_right_down = true;
            tilt_right_prst = touchFingerId;
            tilt_left_down = false;
         }
      }

      if (tilt_right_down) {
         if (touchFingerId == tilt_right_prst || hit.collider == null ||
             (hit.collider != null && hit.collider.name != "pose_btn" && hit.collider.name != "jump_btn" && 
               hit.collider.name != "left_btn" && hit.collider.name != "right_btn")
         ) {
            if (touchPhase == TouchPhase.Ended) {
               tilt_right_down = false;
            }
         }
      }
      //---------------------- tilt  ---------------------

   }




   public Vector2 joystick01_vec () {
      Vector2 vec = Vector2.zero;

      // Right is checked last, but ovladanie_buttons never leaves both flags set, so x is -1, 0 or
      // 1.
      if (left_down) { vec = new Vector2 (-1, 0); }// dolava
      if (right_down) { vec = new Vector2 (1, 0); }// doprava

      if (pose_down && !pose_btn_vyfarbeny) {
         // Pose input sets y to -0.9 when cupenie is 0 and to 0.9 otherwise; a held tilt button
         // below overrides it.
         if (move_controller_script.cupenie == 0) { vec.y = -0.9f; // vyskakuj
         } else { vec.y = 0.9f; }   // odskakuj
         if (pose_down) print ("pose_btn_vyfarbeny = "+pose_btn_vyfarbeny+",          cupenie:"+move_controller_script.cupenie+"    ,pos.y:" + vec.y); 
      }
      if (tilt_left_down) {  vec.y = -0.9f; }
      if (tilt_right_down) {  vec.y = 0.9f; }
      
      return vec;
   }

   void cekuj_vypnutie () {
      // Checked every frame; once the level is won, the whole control panel is deactivated, which
      // also stops this Update.
      if (gameObject != null && _game.well_done_vybehlo) {
         gameObject.SetActive (false);
      }

      if (gameObject != null && _game.failed_vybehlo) {
         // The flag makes the failed layout apply once: jump stays active as a touch area, but
         // every button image is hidden and the tilt and pose buttons are turned off.
         if (!fading_failed_zapnuty) {
            fading_failed_zapnuty = true;
            transform.Find ("jump_btn").gameObject.SetActive (true);
            transform.Find ("left_btn/obr").gameObject.SetActive (false);
            transform.Find ("right_btn/obr").gameObject.SetActive (false);
            transform.Find ("jump_btn/obr").gameObject.SetActive (false);

            transform.Find ("tilt_left_btn").gameObject.SetActive (false);
            transform.Find ("tilt_right_btn").gameObject.SetActive (false);
            transform.Find ("pose_btn").gameObject.SetActive (false);
         }
         
      }



   }

   void cekuj_natocenie_pose () {

      // While not vysenie, the icon follows cupenie: 1 turns it to 0° and 0 turns it to 180°, each
      // over 0.2 s, cancelling any running tween first.
      if (!move_controller_script.vysenie) {

         if (move_controller_script.cupenie == 1) { // NORMALNA
            if (pose_btn_hore) {
               pose_btn_hore = false;
               LeanTween.cancel (pose_obr.gameObject);

               LeanTween.rotateZ (pose_obr.gameObject, 0f, 0.2f);
            }

         } 

         if (move_controller_script.cupenie == 0) { // UCHKY
            // pose_btn_hore_vysenie forces the 180° turn again after vysenie, which rotated the
            // icon back to 0° while pose_btn_hore may still read true.
            if ((pose_btn_hore == false) || pose_btn_hore_vysenie) {
               pose_btn_hore = true;
               LeanTween.cancel (pose_obr.gameObject);

               LeanTween.rotateZ (pose_obr.gameObject, 180f, 0.2f);
            }
         }


         pose_btn_hore_vysenie = false;
      }

      // Entering vysenie turns the icon to 0° over 0.5 s, once per stretch of that state.
      if (move_controller_script.vysenie) {
         if (!pose_btn_hore_vysenie) {
            pose_btn_hore_vysenie = true;
            LeanTween.cancel (pose_obr.gameObject);

            LeanTween.rotateZ (pose_obr.gameObject, 0f, 0.5f);
         }
      }


   }




   public void zapni_ovladanie_tilt (bool tilt) {
      // All three are hidden first, so exactly one layout is active afterwards: the two tilt
      // buttons, or jump alone.
      tilt_right_btn.gameObject.SetActive (false);
      tilt_left_btn.gameObject.SetActive (false);
      jump_btn.gameObject.SetActive (false);


      if (tilt) {
         tilt_right_btn.gameObject.SetActive (true);
         tilt_left_btn.gameObject.SetActive (true);
      } else {
         jump_btn.gameObject.SetActive (true); // normally on
      }
         


   }



}
