// Stand-in of the Unity engine: only the members that the scripts call, under Unity's own names, over
// one scene held in memory. Engine.Frame () is the host's part: it plays one frame. No physics
// simulation or rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

   public class HideInInspector : Attribute {}

   public class Object {
      internal bool dead;
      public virtual string name { get; set; }

      public static bool operator == (Object a, Object b) {
         bool a_null = a is null || a.dead, b_null = b is null || b.dead;
         return a_null || b_null ? a_null && b_null : ReferenceEquals (a, b);
      }
      public static bool operator != (Object a, Object b) { return !(a == b); }
      public static implicit operator bool (Object o) { return o != null; }

      /// <summary>
      /// Destroys at once, children and components too; Unity delays destruction until after the
      /// current update loop.
      /// </summary>
      public static void Destroy (Object o) {
         if (o is GameObject g) {
            foreach (var c in g.transform.children.ToList ()) Destroy (c.gameObject);
            foreach (var c in g.components) c.dead = true;
            Engine.objects.Remove (g);
         }
         o.dead = true;
      }
   }

   public class GameObject : Object {
      internal List<Component> components = new List<Component> ();
      bool active = true;
      public Transform transform;

      public GameObject (string name, params Type[] types) {
         this.name = name;
         transform = types.Contains (typeof (RectTransform)) ? new RectTransform () : new Transform ();
         transform.gameObject = this;
         components.Add (transform);
         Engine.objects.Add (this);
         foreach (var t in types.Where (t => !typeof (Transform).IsAssignableFrom (t))) add (t);
      }

      Component add (Type t) {
         var c = (Component) Activator.CreateInstance (t);
         c.gameObject = this;
         components.Add (c);
         (c as MonoBehaviour)?.call ("Awake");
         return c;
      }
      public T AddComponent<T> () where T : Component { return (T) add (typeof (T)); }
      public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

      /// <summary>
      /// Only the flag changes; Unity would also call OnDisable or OnEnable on the object's
      /// scripts.
      /// </summary>
      public void SetActive (bool value) { active = value; }
      public bool activeSelf => active;
      public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

      public static GameObject Find (string name) {
         return Engine.objects.FirstOrDefault (g => g.activeInHierarchy && g.transform.is_at (name.Split ('/')));
      }

      public void SendMessage (string method, object value) {
         foreach (var m in components.OfType<MonoBehaviour> ().ToList ()) m.call (method, value);
      }
   }

   public class Component : Object {
      public GameObject gameObject;
      public Transform transform => gameObject.transform;
      public override string name => gameObject.name;
      public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
   }

   public class MonoBehaviour : Component {
      internal bool started;
      internal void call (string method, params object[] args) {
         GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, args);
      }
      public static void print (object message) { Debug.Log (message); }
   }

   public static class Debug {
      public static void Log (object message) { Console.WriteLine (message); }
   }

   public class Transform : Component {
      Vector3 local;
      Transform parent_;
      internal List<Transform> children = new List<Transform> ();
      public Quaternion rotation;

      /// <summary>
      /// World position is the sum of local offsets: the parent rotation and scale that Unity
      /// applies are ignored.
      /// </summary>
      public Vector3 position {
         get { return parent_ == null ? local : parent_.position + local; }
         set { local = parent_ == null ? value : value - parent_.position; }
      }

      public Transform parent {
         get { return parent_; }
         set {
            Vector3 world = position;
            parent_?.children.Remove (this);
            parent_ = value;
            value?.children.Add (this);
            position = world;
         }
      }

      public Transform Find (string path) {
         Transform t = this;
         foreach (var part in path.Split ('/')) {
            t = t?.children.FirstOrDefault (c => c.name == part);
         }
         return t;
      }

      internal bool is_at (string[] path) {
         Transform t = this;
         for (int i = path.Length - 1; i >= 0; i--, t = t.parent_) {
            if (t == null || t.name != path[i]) return false;
         }
         return true;
      }
   }

   public class RectTransform : Transform {}

   public struct Vector2 {
      public float x, y;
      public Vector2 (float x, float y) { this.x = x; this.y = y; }
      public static Vector2 zero => new Vector2 (0, 0);
      public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
      public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
      public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
   }

   public struct Vector3 {
      public float x, y, z;
      public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
      public float magnitude => (float) Math.Sqrt (x * x + y * y + z * z);
      public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3 (0, 0, 0);
      public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
      public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
      public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
      public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
   }

   public struct Quaternion {
      public Vector3 eulerAngles;
      public static Quaternion Euler (float x, float y, float z) {
         return new Quaternion { eulerAngles = new Vector3 (x, y, z % 360 + (z % 360 < 0 ? 360 : 0)) };
      }
   }

   public struct Color {
      public float r, g, b, a;
      public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
      public static Color Lerp (Color x, Color y, float t) {
         return new Color (x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
      }
   }

   public struct Color32 {
      public byte r, g, b, a;
      public Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
      public static implicit operator Color (Color32 c) { return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
   }

   public static class Mathf {
      public static float Abs (float f) { return Math.Abs (f); }
   }

   public static class Random {
      static System.Random random = new System.Random ();
      public static float Range (float min, float max) { return min + (float) random.NextDouble () * (max - min); }
      public static Vector2 insideUnitCircle {
         get {
            double angle = random.NextDouble () * 2 * Math.PI, r = Math.Sqrt (random.NextDouble ());
            return new Vector2 ((float) (r * Math.Cos (angle)), (float) (r * Math.Sin (angle)));
         }
      }
   }

   /// <summary>
   /// Fixed at 0.02 s and settable, where Unity measures deltaTime each frame and makes it
   /// read-only.
   /// </summary>
   public static class Time { public static float deltaTime = 0.02f; }
   public static class Screen { public static int width = 1920, height = 1080; }
   public static class Application { public static bool isEditor; }
   public static class Input { public static Touch[] touches = new Touch[0]; }

   public enum TouchPhase { Began, Ended, Canceled }

   public struct Touch {
      public int fingerId;
      public Vector2 position;
      public TouchPhase phase;
   }

   public class Camera : Component {
      public float orthographicSize = 5;
      /// <summary>
      /// The first active object with a Camera, with no check for the MainCamera tag that Unity's
      /// Camera.main requires.
      /// </summary>
      public static Camera main => Engine.objects.Where (g => g.activeInHierarchy).Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null);

      public Vector3 ScreenToWorldPoint (Vector3 p) {
         float units = 2 * orthographicSize / Screen.height;
         return transform.position + new Vector3 ((p.x - Screen.width / 2f) * units, (p.y - Screen.height / 2f) * units, p.z);
      }
   }

   public class Collider : Component {}
   public class Collider2D : Component {}
   public class BoxCollider2D : Collider2D { public Vector2 size = new Vector2 (1, 1); }
   public struct RaycastHit {}
   public struct RaycastHit2D { public Collider2D collider; }

   public static class Physics2D {
      /// <summary>
      /// direction is ignored: the hit is the first unscaled box containing origin, where Unity
      /// casts a ray along direction.
      /// </summary>
      public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) {
         foreach (var g in Engine.objects.Where (g => g.activeInHierarchy)) {
            var box = g.GetComponent<BoxCollider2D> ();
            Vector2 centre = g.transform.position;
            if (box != null && Math.Abs (origin.x - centre.x) <= box.size.x / 2 && Math.Abs (origin.y - centre.y) <= box.size.y / 2) {
               return new RaycastHit2D { collider = box };
            }
         }
         return new RaycastHit2D ();
      }
   }

   public class Rigidbody : Component {
      public Vector3 angularVelocity;
      /// <summary>
      /// The torque is added straight onto angularVelocity, with no mass, inertia or time step as
      /// Unity's physics would apply.
      /// </summary>
      public void AddTorque (Vector3 torque) { angularVelocity = angularVelocity + torque; }
   }

   public class Material { public Color color = new Color (1, 1, 1, 1); }
   public class Renderer : Component { public Material material = new Material (); }
   public class AnimationClip { public float length; }

   public class Animation : Component {
      public AnimationClip clip;
      public bool isPlaying;
      public void Play () { isPlaying = true; }
   }

   public static class PlayerPrefs {
      static Dictionary<string, int> values = new Dictionary<string, int> ();
      public static bool HasKey (string key) { return values.ContainsKey (key); }
      public static void SetInt (string key, int value) { values[key] = value; }
      public static int GetInt (string key) { return values.TryGetValue (key, out int value) ? value : 0; }
      public static void DeleteKey (string key) { values.Remove (key); }
      /// <summary>
      /// Values live only in memory for the process; Unity writes them to disk.
      /// </summary>
      public static void Save () {}
   }

   /// <summary>The host's part: the scene's objects, and one frame played over their scripts.</summary>
   public static class Engine {
      internal static List<GameObject> objects = new List<GameObject> ();

      /// <summary>Start runs on the scripts not started yet, the other passes on those started.</summary>
      public static void Frame () {
         // FixedUpdate runs exactly once per frame and there is no LateUpdate; Unity runs
         // FixedUpdate on its own fixed clock, zero or more times per frame.
         foreach (var pass in new[] { "Start", "FixedUpdate", "Update" }) {
            bool start = pass == "Start";
            foreach (var m in objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ()) {
               if (!m || !m.gameObject.activeInHierarchy || m.started == start) continue;
               m.started = true;
               m.call (pass);
            }
         }
      }
   }
}

namespace UnityEngine.UI {
   public class Image : Component { public float fillAmount; }
}

namespace UnityEngine.EventSystems {}

namespace UnityEngine.SceneManagement {
   public struct Scene { public string name; }

   public static class SceneManager {
      static Scene active;
      public static Scene GetActiveScene () { return active; }
      /// <summary>
      /// Destroys everything at once and loads nothing; Unity builds the named scene's saved
      /// objects, and only in the next frame.
      /// </summary>
      public static void LoadScene (string name) {
         foreach (var g in Engine.objects.ToList ()) Object.Destroy (g);
         active.name = name;
      }
   }
}
