using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The cannon on "Cannon". It loads a dino from the player's picks and fires it toward each tap.
/// Every dino it loads wears life down by its weight; a tap with life spent breaks the cannon
/// until the dust and hammers have repaired it.
/// </summary>
public class CannonScript : MonoBehaviour {

	public GameObject dust;
	public float power = 30f;
	public float life = 20f;

	// Dino prefabs by dino id, 0 to 51.
	public GameObject[] dinos;
	// The blast at the muzzle (BoomBehavior).
	public GameObject boom;

	float startLife;

	void Start () {
		startLife = life;
	}

	/// <summary>
	/// Loads a dino picked at random from the player's picks, or from the unlocked dinos when none
	/// is picked. It rides the cannon hidden, as a trigger, until LaunchDino.
	/// </summary>
	public void createBall () {
		Dinnos D = GameObject.Find ("Dinnos").GetComponent<Dinnos> ();
		if (D.nextDino != null) {
			return;
		}
		List<int> picks = D.ListSelectedD.Count > 0 ? D.ListSelectedD : D.ListAvailableD;
		int id = picks [Random.Range (0, picks.Count)];
		GameObject dino = Instantiate (dinos [id], transform.position, transform.rotation);
		dino.transform.parent = transform;
		dino.GetComponent<Collider2D> ().isTrigger = true;
		dino.GetComponent<SpriteRenderer> ().enabled = false;
		D.nextDino = dino;
	}

	void Update () {
		if (!Input.GetMouseButtonDown (0)) {
			return;
		}
		Dinnos D = GameObject.Find ("Dinnos").GetComponent<Dinnos> ();
		if (D.nextDino == null || GameObject.Find ("GameManager").GetComponent<DinoWinLose> ().GameOver) {
			return;
		}
		Vector2 aim = ((Vector2)(Camera.main.ScreenToWorldPoint (Input.mousePosition) - transform.position)).normalized;
		transform.rotation = Quaternion.Euler (0f, 0f, Mathf.Atan2 (aim.y, aim.x) * Mathf.Rad2Deg);
		DinoBehavior dino = D.nextDino.GetComponent<DinoBehavior> ();
		D.nextDino = null;
		if (life > 0) {
			dino.LaunchDino ();
			// DinoBehavior gave the body its weight as mass, so heavy dinos fly slower.
			dino.GetComponent<Rigidbody2D> ().AddForce (aim * power, ForceMode2D.Impulse);
			boom.GetComponent<BoomBehavior> ().LaunchBoom ();
			string count = dino.weight <= 3f ? "dinoLight" : "dinoHeavy";
			PlayerPrefs.SetInt (count, PlayerPrefs.GetInt (count) + 1);
			Tutorial tutorial = GameObject.Find ("GameManager").GetComponent<Tutorial> ();
			if (tutorial != null) {
				tutorial.AddCount ();
			}
			StartCoroutine (Reload ());
		} else {
			dino.FailShoot ();
			DestroyCannon ();
		}
	}

	IEnumerator Reload () {
		yield return new WaitForSeconds (0.5f);
		createBall ();
	}

	/// <summary>
	/// The cannon breaks and the dust starts the repair; once repaired, life is back at its start
	/// value and a dino is loaded again.
	/// </summary>
	public void DestroyCannon () {
		PlayerPrefs.SetInt ("Destroy", PlayerPrefs.GetInt ("Destroy") + 1);
		GetComponent<SpriteRenderer> ().enabled = false;
		dust.GetComponent<DustFixing> ().LaunchDust ();
		StartCoroutine (Repair ());
	}

	IEnumerator Repair () {
		yield return new WaitForSeconds (3);
		GetComponent<SpriteRenderer> ().enabled = true;
		life = startLife;
		createBall ();
	}
}
