/*
 * Passes a state number to this object's Animator parameter "State".
 */
using UnityEngine;

public class BloodScript : MonoBehaviour {

	public void ChangeAnimState (int state) {
		GetComponent<Animator> ().SetInteger ("State", state);
	}
}
