/*
 * Checks the barrel script and the delayed animation start on the built level by tipping the
 * barrel or sending it a trigger, then playing frames. Heating is read as a nonzero z angular
 * velocity, which the stub's AddTorque sums directly, and the explosion as the barrel comparing
 * equal to null.
 */
using UnityEngine;
using Xunit;

public class barel_testy : level {

   GameObject barel => GameObject.Find ("barel");
   Rigidbody rb => barel.GetComponent<Rigidbody> ();

   [Fact]
   public void prevrateny_barel_sa_zahreje_a_vybuchne () {
      GameObject prevrateny = barel;
      prevrateny.transform.rotation = Quaternion.Euler (0, 0, 85);
      Transform vybuch01 = prevrateny.transform.Find ("vybuch01");
      hraj (50);
      Color farba = prevrateny.GetComponent<Renderer> ().material.color;
      // After 50 frames, 1 s, red is expected at 1 and green near 0.5.
      Assert.Equal (1, farba.r, 3);
      Assert.Equal (0.5f, farba.g, 1);
      hraj (52);
      Assert.True (prevrateny == null);
      Assert.Equal ("bordel", vybuch01.parent.name);
      Assert.True (vybuch01.gameObject.activeInHierarchy);
   }

   [Theory]
   [InlineData (81, null, true)]
   [InlineData (279, null, true)]
   [InlineData (280, null, false)]
   [InlineData (0, "tlakovka01", true)]
   [InlineData (0, "kamen", false)]
   public void zahrieva_sa_po_naklone_cez_80_alebo_od_tlakovky (float uhol, string spustac, bool zahrieva) {
      barel.transform.rotation = Quaternion.Euler (0, 0, uhol);
      if (spustac != null) barel.SendMessage ("OnTriggerEnter", new GameObject (spustac, typeof (Collider)).GetComponent<Collider> ());
      hraj (10);
      Assert.Equal (zahrieva, rb.angularVelocity.z != 0);
   }

   [Fact]
   public void krutiaci_moment_20_az_80_strieda_znamienko () {
      barel.transform.rotation = Quaternion.Euler (0, 0, 90);
      hraj (8);
      float prvy = rb.angularVelocity.z;
      Assert.InRange (prvy, 20, 80);
      hraj (8);
      // The second torque must reverse the first: their difference lies between -80 and -20.
      Assert.InRange (rb.angularVelocity.z - prvy, -80, -20);
   }
}

public class animacia_testy : level {

   [Fact]
   public void animacia_zacne_az_po_nahodnom_oneskoreni_do_dlzky_klipu () {
      GameObject vlajka = new GameObject ("vlajka2", typeof (Animation));
      Animation animacia = vlajka.GetComponent<Animation> ();
      animacia.clip = new AnimationClip { length = 1000 };
      vlajka.AddComponent<animation_random_start> ();
      Engine.Frame ();
      Assert.False (animacia.isPlaying);
      // A 50 s step lets 20 frames cover 1000 s, the clip length the test treats as the longest
      // delay.
      Time.deltaTime = 50;
      hraj (20);
      Assert.True (animacia.isPlaying);
   }
}
