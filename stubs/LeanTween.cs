// A small working replacement of LeanTween, the outside tweening library: only the calls the scripts
// make. Tweens are linear and advance by Time.deltaTime in the Update of a LeanTween component on an
// object of its own, so the engine's frame drives them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr {
   internal GameObject obj;
   internal float from, to, time, passed;
   internal Action<float> update;
   internal Action complete;

   public LTDescr setOnUpdate (Action<float> on_update) { update = on_update; return this; }
   public LTDescr setOnComplete (Action on_complete) { complete = on_complete; return this; }
}

public class LeanTween : MonoBehaviour {
   static List<LTDescr> tweens = new List<LTDescr> ();
   static GameObject host;

   static LTDescr add (GameObject obj, float from, float to, float time, Action<float> update) {
      if (!host) { host = new GameObject ("LeanTween", typeof (LeanTween)); }
      var tween = new LTDescr { obj = obj, from = from, to = to, time = time, update = update };
      tweens.Add (tween);
      return tween;
   }

   public static void cancel (GameObject obj) { tweens.RemoveAll (t => t.obj is object && t.obj == obj); }

   public static LTDescr rotateZ (GameObject obj, float to, float time) {
      return add (obj, obj.transform.rotation.eulerAngles.z, to, time, z => obj.transform.rotation = Quaternion.Euler (0, 0, z));
   }

   public static LTDescr color (GameObject obj, Color to, float time) {
      Material material = obj.GetComponent<Renderer> ().material;
      Color from = material.color;
      return add (obj, 0, 1, time, k => material.color = Color.Lerp (from, to, k));
   }

   public static LTDescr value (GameObject obj, float from, float to, float time) { return add (obj, from, to, time, null); }

   public static LTDescr delayedCall (float time, Action call) { return add (null, 0, 0, time, null).setOnComplete (call); }

   void Update () {
      foreach (var tween in tweens.ToArray ()) {
         if (!tweens.Contains (tween)) continue;
         // A tween whose object was destroyed is dropped; a delayed call has no object and always fires.
         if (tween.obj is object && !tween.obj) { tweens.Remove (tween); continue; }
         tween.passed += Time.deltaTime;
         float k = Math.Min (tween.passed / tween.time, 1f);
         tween.update?.Invoke (tween.from + (tween.to - tween.from) * k);
         if (k >= 1) {
            tweens.Remove (tween);
            tween.complete?.Invoke ();
         }
      }
   }
}
