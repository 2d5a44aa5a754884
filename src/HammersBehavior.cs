/*
 * Registers with the dust and parks the hammers at x -50 while hidden. LaunchHammers moves them to
 * the dust and picks a random animation State of 0, 1 or 2.
 */
using UnityEngine;

public class HammersBehavior : MonoBehaviour {

	public GameObject dust;

	// Use this for initialization
	void Start () {
		dust.GetComponent<DustFixing> ().Hammers = this.gameObject;
		transform.position = new Vector3 (-50f, 0f, 0f);
	}

	public void LaunchHammers() {
		transform.position = dust.transform.position;
		int i = Random.Range (0,3);
		GetComponent<Animator> ().SetInteger ("State", i);
	}

	public void HideHammers() {
		transform.position = new Vector3 (-50f, 0f, 0f);
	}
	
}
