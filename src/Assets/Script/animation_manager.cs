/*
 * Each call looks up the Question1 and Question2 objects by name and plays an out animation on the
 * first and an in animation on the second.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class animation_manager : MonoBehaviour {

	public void animationUI() {
		GameObject.Find("Question1").GetComponent<Animation>().Play ("Question1_out");
		GameObject.Find("Question2").GetComponent<Animation>().Play ("Question2_in");
	}
}
