/*
 * Makes a barrel heat up and explode. Tipping past 80°, or touching a trigger whose name begins
 * with "tlakovka", turns it red over 2 s; after that it hands its vybuch01 child to the "bordel"
 * object, activates it and destroys itself.
 */
using UnityEngine;

public class barrel_skript : MonoBehaviour {

   Rigidbody rb;
   bool zahrievanie_zapnute = false;
   float casovacik = 0;
   float smerko = 1;
   void Start () {
      rb = GetComponent <Rigidbody>();
   }
   
 
   void FixedUpdate () {
      float zet = transform.rotation.eulerAngles.z;
      // Maps the Euler z angle into -180..180, so 280° becomes -80° and tips in both directions
      // count.
      if (zet > 180) { zet -= 360; }
      if (zet < -180) { zet += 360; }


      if (Mathf.Abs (zet) > 80 && !zahrievanie_zapnute) {
         zahrievanie_zapnute = true;
         zapni_zahrievanie ();
      }

      if (zahrievanie_zapnute) {
         casovacik += Time.deltaTime;
         if (casovacik > 0.15f) {
            casovacik = 0;
            // While heating, every 0.15 s a torque of alternating sign shakes the barrel.
            rb.AddTorque (new Vector3 (0, 0, _moje.random_range (20, 80) * smerko));
            smerko *= -1;
         }
      }
   }

private void OnTriggerEnter(Collider collider) {
  if (collider.name.IndexOf ("tlakovka")==0) {
  zahrievanie_zapnute = true;
           zapni_zahrievanie ();
}

}

   void zapni_zahrievanie () {

      LeanTween.color (gameObject, new Color32 (255, 0, 0, 255), 2f);
      LeanTween.delayedCall (2f, () => {
         vybuchni ();
      });
   }
   
   void vybuchni () {
      // The delayed call can fire after the barrel is gone; Unity's null check on a destroyed
      // object stops it.
      if (this == null || gameObject == null || transform.Find ("vybuch01") == null) return;
      GameObject vybuch01 = transform.Find ("vybuch01").gameObject;
      vybuch01.transform.parent = GameObject.Find ("bordel").transform;
      vybuch01.SetActive (true);
      Destroy (gameObject);
   }




}
