/*
 * Moves the camera each physics step toward a target object, with optional screen shake. Start2
 * picks the target by scene and object name, snaps to it, and records backups of the target, right
 * border and sway speed. While the target differs from that backup, FixedUpdate uses a downward
 * offset and border_right_docasny, and it restores the speed once the original target is back. The
 * x position is clamped so the view edges stay between the border_left and border_right objects.
 */
using UnityEngine;

public class Awesome2DCamera : MonoBehaviour {

   [HideInInspector] public float shakeAmount = 10f;
   [HideInInspector] public float shakeDuration; 
   [HideInInspector] public float rychlost_svengu_zaloha;
   public float rychlost_svengu = 1f;
   public Vector3 bike_vec;

   private float interpVelocity;

   public GameObject target;
   [HideInInspector] public GameObject target_zaloha;


   public Vector3 offset;
   private Vector3 targetPos;
   /// <summary>
   /// Borders of ±999999 leave the camera effectively unclamped in scenes without border marker
   /// objects.
   /// </summary>
   private float border_left = -999999;
   private float border_right = 999999;
   private float border_right_zaloha;
   [HideInInspector] public float border_right_docasny;
   
   private float minX;
   private float maxX;
   public float facing_offset;
   [HideInInspector] public float facing_offset2;
   
   
   void Start () {
      Start2 ();
     
   }

   public void Start2() {
      if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "_menu") {
         target = GameObject.Find ("kancel02_target");
      } else {
          if (GameObject.Find ("ragdoll_panko/head") != null) {target = GameObject.Find ("ragdoll_panko/head");} else {target = GameObject.Find ("bordel");}
      }
      
      facing_offset2 = facing_offset;
      // Jumps straight to the target in x and y, keeping the camera's own z.
      transform.position = new Vector3 (target.transform.position.x, target.transform.position.y, transform.position.z);
      targetPos = transform.position;

      if (GameObject.Find ("border_left") != null) {
         border_left = GameObject.Find ("border_left").transform.position.x;
      }
      if (GameObject.Find ("border_right") != null) {
         border_right = GameObject.Find ("border_right").transform.position.x;
      }
      border_right_zaloha = border_right;
      target_zaloha = target; rychlost_svengu_zaloha = rychlost_svengu;
   }


   void FixedUpdate () {
      if (target) {
         Vector3 shakeOffset = new Vector3 (0, 0, 0);
         if (shakeDuration > 0) {
            shakeOffset = Random.insideUnitCircle * shakeAmount;
            shakeDuration -= Time.deltaTime;
         }

         Vector3 facing_offset = new Vector3 (facing_offset2, 0, 0);

         border_right = border_right_zaloha;
         if (target != target_zaloha) {
            facing_offset = new Vector3 (0, -1f*rychlost_svengu, 0);
            border_right = border_right_docasny;
         } else { rychlost_svengu = rychlost_svengu_zaloha;}

         // Half the visible width, orthographicSize times aspect: size 5 at 1920x1080 gives about
         // 8.89, so with border_left at 0, minX is 8.89.
         float camHorzExtent = Camera.main.orthographicSize * Screen.width / Screen.height;

         minX = border_left + camHorzExtent;
         maxX = border_right - camHorzExtent;
        
         Vector3 posAtTargetZ = transform.position;
         posAtTargetZ.z = target.transform.position.z;

         Vector3 targetDirection = (target.transform.position - posAtTargetZ);

         // Speed grows with distance, so the step below equals targetDirection × 10 × deltaTime ×
         // rychlost_svengu: at a 0.02 s step and speed 1, a target 5 units away moves the goal 1
         // unit.
         interpVelocity = targetDirection.magnitude * 10f;

         targetPos = transform.position + offset + facing_offset + bike_vec + (targetDirection.normalized * interpVelocity * Time.deltaTime * rychlost_svengu);

         targetPos.x = targetPos.x < minX ? minX : targetPos.x;
         targetPos.x = targetPos.x > maxX ? maxX : targetPos.x;

         transform.position = new Vector3 (transform.position.x, targetPos.y, transform.position.z);

         transform.position = Vector3.Lerp (transform.position, targetPos, 0.25f) + shakeOffset;
        

      }
   }

}
