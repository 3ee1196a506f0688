/*
 * Checks Awesome2DCamera on the built level through the main camera's position after frames. It
 * covers following the head while staying half a view short of the borders, the target chosen by
 * scene name, a changed target with a temporary border, and a timed shake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class kamera_testy : level {
   Transform kamera => Camera.main.transform;

   [Theory]
   [InlineData (30, 20 - 5f * 1920 / 1080)]
   [InlineData (-30, -20 + 5f * 1920 / 1080)]
   public void sleduje_hlavu_a_drzi_stred_pol_pohladu_od_hranice (float hlava_x, float ocakavane_x) {
      GameObject.Find ("ragdoll_panko/head").transform.position = new Vector3 (hlava_x, 1, 0);
      hraj (100);
      Assert.Equal (ocakavane_x, kamera.position.x, 3);
      Assert.Equal (1, kamera.position.y, 3);
   }

   [Theory]
   [InlineData ("_menu", "kancel02_target")]
   [InlineData ("level02", "bordel")]
   public void ciel_vyberie_podla_sceny (string scena, string ciel) {
      // The load destroys the built level, leaving the new camera as Camera.main.
      SceneManager.LoadScene (scena);
      new GameObject ("kancel02_target").transform.position = new Vector3 (3, 2, 0);
      new GameObject ("bordel").transform.position = new Vector3 (-3, -2, 0);
      new GameObject ("kamera", typeof (Camera), typeof (Awesome2DCamera));
      Engine.Frame ();
      Assert.Equal (ciel, Camera.main.GetComponent<Awesome2DCamera> ().target.name);
      Assert.Equal (GameObject.Find (ciel).transform.position.x, Camera.main.transform.position.x, 3);
   }

   [Fact]
   public void vymeneny_ciel_klesa_o_rychlost_svengu_a_plati_docasna_hranica () {
      var skript = kamera.GetComponent<Awesome2DCamera> ();
      skript.target = GameObject.Find ("bordel");
      skript.rychlost_svengu = 2;
      skript.border_right_docasny = 5;
      Engine.Frame ();
      // y: 1 - rychlost_svengu - 10·distance·deltaTime·rychlost_svengu; x eases a quarter of the way to 5 - 8.89.
      Assert.Equal (1 - 2 - 0.4f, kamera.position.y, 3);
      Assert.Equal ((5 - 5f * 1920 / 1080) * 0.25f, kamera.position.x, 3);
   }

   [Fact]
   public void trasie_kym_trva_shakeDuration () {
      var skript = kamera.GetComponent<Awesome2DCamera> ();
      // 0.03 s runs out within two frames of 0.02 s, so it is at or below zero after three.
      skript.shakeDuration = 0.03f;
      Engine.Frame ();
      Assert.NotEqual (0, kamera.position.x);
      hraj (2);
      Assert.True (skript.shakeDuration <= 0);
      // Without the shake, x only eases back toward the head, keeping 0.95 of its distance each step.
      float x = kamera.position.x;
      Engine.Frame ();
      Assert.Equal (0.95f * x, kamera.position.x, 4);
   }
}
