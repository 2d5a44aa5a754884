/*
 * Handles a fired projectile. On Start it sets its Rigidbody2D mass from weight and subtracts that
 * weight from the life of the tagged "Cannon". LaunchDino detaches it, turns its physics on,
 * starts a ten-second self-destruct, and from then on Update turns it each frame according to
 * type. FailShoot plays a failure state and destroys it after three seconds. Entering an "Enemy"
 * trigger moves a shared blood object to its position and destroys it at once. LaunchItem
 * separately picks a reward prefab, or returns null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DinoBehavior : MonoBehaviour {

	public float food;
	public float weight;
	public int type;
	//0-Normal, 1-Old, 2-Flying

	Rigidbody2D rb;
	Animator anim;

	bool launched;

	float rot;

	/// <summary>
	/// item and prob are read at the same index, so prob must be at least as long as item; item
	/// holds indexes into ItemList.Items.
	/// </summary>
	public int[] item;
	public int[] prob;

	public int IDsonido;
	public int bandAla;
	GameObject Audioshot;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody2D> ();
		anim = GetComponent<Animator> ();
		launched = false;
		rb.mass = weight;
		// Each instance lowers cannon life once by its weight, e.g. weight 2.5 takes 2.5 off.
		GameObject.FindGameObjectWithTag ("Cannon").GetComponent<CannonScript> ().life -= weight;
		Audioshot = GameObject.Find ("AudioDinos");
	}

	public void LaunchDino() {
		//Sonido de disparo de T-Rex
		Audioshot.GetComponent<AudioShots> ().PlayShot (IDsonido, bandAla);

		GetComponent<Collider2D> ().isTrigger = false;
		transform.parent = null;
		transform.rotation = Quaternion.identity;
		gameObject.SetActive (true);
		transform.parent = null;
		GetComponent<SpriteRenderer> ().enabled = true;
		if (type != 2) {
			rb.gravityScale = 0.95f;
		} else {
			rb.gravityScale = 0.3f;
		}
		anim.SetBool ("Cannon", false);
		anim.SetInteger ("State", 1);
		StartCoroutine (DestroyDino (10));
		launched = true;
	}

	public void FailShoot() {
		anim.SetBool ("Cannon", false);
		anim.SetInteger ("State", -1);
		StartCoroutine (DestroyDino (3));
	}
	
	// Update is called once per frame
	void Update () {
		anim.SetFloat ("Ymove",rb.velocity.y);
		if (launched) {
			// The sprite is flipped to face left when moving left, and nothing here flips it back.
			if (rb.velocity.x < 0) {
				transform.localScale = new Vector3 (-1, 1, 1);
			}
			switch (type) {
			case 0:
				// Only the z and w parts of the look rotation are kept, so the sprite turns about
				// the z axis only.
				Quaternion lookRot = Quaternion.LookRotation (rb.velocity);
				transform.rotation = new Quaternion (0f, 0f, lookRot.z, lookRot.w);
				break;
			case 1:
				// Negative accumulation spins it clockwise at 300 degrees per second.
				rot -= 300f * Time.deltaTime;
				Vector3 v = new Vector3 (0f, 0f, rot);
				transform.rotation = Quaternion.Euler (v);
				break;
			case 2:
				lookRot = Quaternion.LookRotation (rb.velocity);
				transform.rotation = new Quaternion (0f, 0f, lookRot.z, lookRot.w);
				break;
			default:
				break;
			}
		}
	}

	public IEnumerator DestroyDino(int time) {
		yield return new WaitForSeconds (time);
		// Every destruction path, whether timeout, failed shot or enemy hit, sets accuracyDinos,
		// and that flag denies the Saver achievement in DinoWinLose.
		GameObject.Find ("GameManager").GetComponent<DinoWinLose> ().accuracyDinos = true;
		Destroy (this.gameObject);
	}

	void OnCollisionEnter2D(Collision2D other) {
		GetComponent<Collider2D> ().enabled = false;
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "Enemy") {
			GameObject blood;
			if (weight <= 3f) {
				blood = GameObject.Find ("Bloodmini");
			} else {
				blood = GameObject.Find ("Blood");
			}
			blood.transform.position = this.transform.position;
			blood.transform.Translate(0.8f,0f,0f);
			blood.transform.rotation = this.transform.rotation;
			StartCoroutine (DestroyDino (0));
			blood.GetComponent<BloodScript>().ChangeAnimState(1);
		}
	}

	public GameObject LaunchItem() {
		GameObject it = null;
		Dinnos D = GameObject.Find ("Dinnos").GetComponent<Dinnos> ();
		ItemList IL = GameObject.Find ("Items").GetComponent<ItemList> ();
		//Rand
		int RANDP;
		int RANDI = 0;
		bool drop = false;
		int dinoId = 0;

		RANDP = UnityEngine.Random.Range (0, 100);
		// RANDP lies in 0..99, so only 0 and 1, a 2% chance, take the dino branch. COIN 3..9 (7 in
		// 10) picks from ListDinA and 0..2 picks from ListDinB. If the chosen list is empty the
		// method returns null.
		if (RANDP < 2) {
			if (D.FullGame || (!D.FullGame && D.ListAvailableD.Count <= 10)) {
				if (D.ListDinA.Count > 0) {
					int COIN = UnityEngine.Random.Range (0, 10);
					if (COIN > 2) {
						RANDI = UnityEngine.Random.Range (0, D.ListDinA.Count);
						dinoId = D.ListDinA[RANDI];
						it = IL.DinosItems[dinoId];
					} else {
						if (D.ListDinB.Count > 0) {
							RANDI = UnityEngine.Random.Range (0, D.ListDinB.Count);
							dinoId = D.ListDinB [RANDI];
							it = IL.DinosItems [dinoId];
						}
					}
				}
			}
		} else {
			//Cogemos un índice aleatorio dentro del rango posible de items
			if (this.item.Length > 1) {
				RANDI = UnityEngine.Random.Range (0, item.Length);
			}
			//Rand
			RANDP = UnityEngine.Random.Range (0, 101);

			//1. Calcular si se lanza o no
			//Si la probabilidad que le toque es igual o mayor, entonces se lanza
			int IPROB = prob [RANDI];
			if (IPROB >= RANDP) {
				drop = true;
			}
			if (drop) {
				//2. Asignar el gameobject correspondiente
				it = GameObject.Find ("Items").GetComponent<ItemList> ().Items [item [RANDI]];

			}
		}
		return it;
	}
}
