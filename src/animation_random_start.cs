/*
 * Starts the Animation clip after a random delay of up to one clip length, so copies play out of
 * step.
 */
using UnityEngine;


public class animation_random_start : MonoBehaviour {




	
	void Start () {
		Animation anim = GetComponent <Animation>();
		float oneskorenie = anim.clip.length * Random.Range (0f, 1f);
		LeanTween.delayedCall (oneskorenie, () => {
			if (anim != null) {
		  anim.Play ();
			}
		});
	}
	




}
