/*
 * Checks _ovladanie's touch handling through priklad.dotyk, where each call is one frame with one
 * finger, known by its id, over a named button or over the screen centre. Results are read from
 * joystick01_vec, the _down flags and which children of the panel are active. Right gives x 1;
 * pose gives y 0.9 with cupenie 1 and -0.9 with 0. Further tests cover which lifted fingers
 * release which buttons, the panel's switch on win and failure, and the pose icon's turn.
 */
using UnityEngine;
using Xunit;
using static priklad;

public class ovladanie_testy : level {

   /// <summary>
   /// Each read calls joystick01_vec again, so it shows the state after the latest frame.
   /// </summary>
   float x => ovladanie.joystick01_vec ().x;
   float y => ovladanie.joystick01_vec ().y;

   [Fact]
   public void dotyk_tlacidla_nastavi_a_uvolni_smer () {
      dotyk ("right_btn", TouchPhase.Began);
      Assert.Equal (1, x);
      dotyk ("pose_btn", TouchPhase.Began);
      Assert.Equal (0.9f, y);
      dotyk ("pose_btn", TouchPhase.Ended);
      dotyk ("right_btn", TouchPhase.Ended);
      Assert.Equal (Vector2.zero, ovladanie.joystick01_vec ());
   }

   [Fact]
   public void pohyb_drzi_pri_zdvihnuti_z_jump_ale_nie_inde () {
      dotyk ("right_btn", TouchPhase.Began);
      // A second finger on left takes over: x turns to -1 and right is no longer held.
      dotyk ("left_btn", TouchPhase.Began, 1);
      Assert.Equal (-1, x);
      Assert.False (ovladanie.right_down);
      dotyk ("jump_btn", TouchPhase.Began, 2);
      dotyk ("jump_btn", TouchPhase.Ended, 2);
      Assert.True (ovladanie.left_down);
      Assert.False (ovladanie.jump_down);
      dotyk ("jump_btn", TouchPhase.Began, 2);
      // Jump is released by a finger lifted anywhere, movement by one lifted off the held buttons.
      dotyk (null, TouchPhase.Ended, 2);
      Assert.False (ovladanie.jump_down);
      Assert.Equal (0, x);
      // The finger that pressed left releases it wherever it is lifted, and a cancelled touch is lifted.
      dotyk ("left_btn", TouchPhase.Began, 1);
      dotyk ("jump_btn", TouchPhase.Ended, 1);
      Assert.False (ovladanie.left_down);
      dotyk ("right_btn", TouchPhase.Began);
      dotyk ("right_btn", TouchPhase.Canceled);
      Assert.Equal (0, x);
   }

   [Fact]
   public void naklon_drzi_pri_zdvihnuti_z_pohybu_a_prebije_pose () {
      ovladanie.zapni_ovladanie_tilt (true);
      move_controller_script.cupenie = 0;
      dotyk ("pose_btn", TouchPhase.Began);
      Assert.Equal (-0.9f, y);
      dotyk ("tilt_left_btn", TouchPhase.Began, 1);
      // The same finger moved to tilt_right drops tilt_left, and the tilt's 0.9 replaces the
      // pose's -0.9.
      dotyk ("tilt_right_btn", TouchPhase.Began, 1);
      Assert.False (_ovladanie.tilt_left_down);
      Assert.Equal (0.9f, y);
      // Finger 2 never pressed anything; lifting it over left_btn leaves the tilt held, while
      // lifting it at the centre releases it.
      dotyk ("left_btn", TouchPhase.Ended, 2);
      Assert.True (_ovladanie.tilt_right_down);
      dotyk (null, TouchPhase.Ended, 2);
      Assert.False (_ovladanie.tilt_right_down);
      dotyk ("tilt_left_btn", TouchPhase.Began, 1);
      dotyk ("right_btn", TouchPhase.Ended, 1);
      Assert.False (_ovladanie.tilt_left_down);
      // A new level starts with no tilt held over from the last one.
      dotyk ("tilt_left_btn", TouchPhase.Began, 1);
      postav_level ();
      // The rebuilt panel needs a fresh lookup, since the old one was destroyed with the scene.
      ovladanie = GameObject.Find ("ovladanie").GetComponent<_ovladanie> ();
      Assert.Equal (0, y);
   }

   [Fact]
   public void pose_nedava_nic_ked_je_vyfarbeny () {
      // pose_btn_vyfarbeny is static, so it is set on the type rather than on this panel.
      _ovladanie.pose_btn_vyfarbeny = true;
      dotyk ("pose_btn", TouchPhase.Began);
      Assert.Equal (0, y);
   }

   [Fact]
   public void panel_ukaze_naklon_alebo_jump_a_po_vyhre_sa_skryje () {
      ovladanie.zapni_ovladanie_tilt (true);
      Assert.True (ovladanie.transform.Find ("tilt_left_btn").gameObject.activeSelf);
      Assert.True (ovladanie.transform.Find ("tilt_right_btn").gameObject.activeSelf);
      Assert.False (ovladanie.transform.Find ("jump_btn").gameObject.activeSelf);
      _game.well_done_vybehlo = true;
      Engine.Frame ();
      Assert.False (ovladanie.gameObject.activeSelf);
   }

   [Fact]
   public void po_neuspechu_prepne_tlacidla_raz () {
      ovladanie.zapni_ovladanie_tilt (true);
      _game.failed_vybehlo = true;
      Engine.Frame ();
      // Move and jump buttons only lose their images, while the tilt pair and pose go entirely.
      foreach (var skryte in new[] { "left_btn/obr", "right_btn/obr", "jump_btn/obr", "tilt_left_btn", "tilt_right_btn", "pose_btn" }) {
         Assert.False (ovladanie.transform.Find (skryte).gameObject.activeSelf);
      }
      Assert.True (ovladanie.transform.Find ("jump_btn").gameObject.activeSelf);
      // Showing pose again and playing a frame checks that the switch does not repeat while
      // failed_vybehlo stays set.
      ovladanie.transform.Find ("pose_btn").gameObject.SetActive (true);
      Engine.Frame ();
      Assert.True (ovladanie.transform.Find ("pose_btn").gameObject.activeSelf);
   }

   [Fact]
   public void ikona_pose_sa_otoci_podla_cupenia_a_vysenia () {
      Transform ikona = ovladanie.transform.Find ("pose_btn/obr");
      move_controller_script.cupenie = 0;
      // 11 frames, 0.22 s, are given for each turn of the icon, and 26 when vysenie is switched
      // on.
      hraj (11);
      Assert.Equal (180, ikona.rotation.eulerAngles.z, 3);
      move_controller_script.vysenie = true;
      hraj (26);
      Assert.Equal (0, ikona.rotation.eulerAngles.z, 3);
      // After vysenie the icon turns again, though cupenie did not change.
      move_controller_script.vysenie = false;
      hraj (11);
      Assert.Equal (180, ikona.rotation.eulerAngles.z, 3);
      move_controller_script.cupenie = 1;
      hraj (11);
      Assert.Equal (0, ikona.rotation.eulerAngles.z, 3);
   }
}
