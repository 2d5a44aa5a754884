/*
 * Drives the cannon's dust animation and registers this object as the cannon's dust in Start.
 * LaunchDust fires the "Launch" trigger. SpriteOnOFF(0) hides the sprite, stops new emission on
 * the first child's particles and hides the hammers; any other value reverses this.
 */
using UnityEngine;

public class DustFixing : MonoBehaviour {

	public GameObject cannon;
	Animator anim;

	public GameObject Hammers;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		cannon.GetComponent<CannonScript> ().dust = this.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void LaunchDust() {
		anim.SetTrigger ("Launch");
	}

	public void SpriteOnOFF(int i) {
		if (i == 0) {
			GetComponent<SpriteRenderer> ().enabled = false;
			// Calling Play and then disabling emission lets particles already emitted finish while
			// no new ones start.
			transform.GetChild(0).GetComponent<ParticleSystem> ().Play ();
			transform.GetChild(0).GetComponent<ParticleSystem> ().enableEmission = false;
			Hammers.GetComponent<HammersBehavior> ().HideHammers ();
		} else {
			GetComponent<SpriteRenderer> ().enabled = true;
			transform.GetChild(0).GetComponent<ParticleSystem> ().enableEmission = true;
			Hammers.GetComponent<HammersBehavior> ().LaunchHammers ();
		}
	}
}
