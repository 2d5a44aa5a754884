using System.Collections;
using UnityEngine;

/// <summary>
/// The boss's head, its first child. flag is 0 normal, 1 frozen by the ice power-up and 2 beaten.
/// A dino that enters it is eaten, unless the boss is beaten.
/// </summary>
public class Cabeza : MonoBehaviour {

	public int flag;
	bool frozen;

	void Update () {
		if (flag == 1 && !frozen) {
			frozen = true;
			StartCoroutine (StopTiempo ());
		}
	}

	IEnumerator StopTiempo () {
		yield return new WaitForSeconds (10);
		if (flag != 2) {
			flag = 0;
		}
		frozen = false;
	}

	void OnTriggerEnter2D (Collider2D other) {
		DinoBehavior dino = other.GetComponent<DinoBehavior> ();
		if (dino == null || flag == 2) {
			return;
		}
		GameObject.Find ("GameManager").GetComponent<BarraHambre> ().Comer (dino.food);
		if (PlayerPrefs.GetInt ("DinoEaten") != 1) {
			PlayerPrefs.SetInt ("DinoEaten", 1);
			GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockDinoEaten ();
		}
		GameObject item = dino.LaunchItem ();
		if (item != null) {
			item.GetComponent<ItemFire> ().crearItem (item);
		}
		// Not through DestroyDino: an eaten dino is no miss.
		Destroy (other.gameObject);
	}
}
