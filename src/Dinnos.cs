using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The dino collection, kept in PlayerPrefs "Dinnos[id]" (1 = unlocked) for ids 0 to 51. One
/// object lives on across scenes, so the picks made on the selection screen reach the cannon.
/// </summary>
public class Dinnos : MonoBehaviour {

	static Dinnos instance;

	// Gates dino drops in the free game.
	public bool FullGame;

	public List<int> ListAvailableD = new List<int>();
	public List<int> ListMissingD = new List<int>();
	// Missing ids 0 to 25, the common draw, and 26 to 51.
	public List<int> ListDinA = new List<int>();
	public List<int> ListDinB = new List<int>();
	public List<int> ListSelectedD = new List<int>();

	// The dino loaded in the cannon, until it is fired.
	public GameObject nextDino;

	void Awake () {
		// A later copy, from the next scene, removes itself.
		if (instance != null && instance != this) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
		// First run: the three starting dinos.
		if (!PlayerPrefs.HasKey ("Dinnos[0]")) {
			for (int i = 0; i < 3; i++) {
				PlayerPrefs.SetInt ("Dinnos[" + i + "]", 1);
			}
		}
		UpdateDinnos ();
	}

	public void UpdateDinnos () {
		ListAvailableD.Clear ();
		ListMissingD.Clear ();
		ListDinA.Clear ();
		ListDinB.Clear ();
		for (int i = 0; i < 52; i++) {
			if (PlayerPrefs.GetInt ("Dinnos[" + i + "]") == 1) {
				ListAvailableD.Add (i);
			} else {
				ListMissingD.Add (i);
				if (i <= 25) {
					ListDinA.Add (i);
				} else {
					ListDinB.Add (i);
				}
			}
		}
	}
}
