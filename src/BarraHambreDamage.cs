using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hunger bar's bone: flashes red for a moment when a dino hits the boss's body.
/// </summary>
public class BarraHambreDamage : MonoBehaviour {

	public void Damage () {
		GetComponent<Image> ().color = Color.red;
		StartCoroutine (BackToWhite ());
	}

	IEnumerator BackToWhite () {
		yield return new WaitForSeconds (0.2f);
		GetComponent<Image> ().color = Color.white;
	}
}
