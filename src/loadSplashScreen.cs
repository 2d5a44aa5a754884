/*
 * Turns on one child of this object at random when the scene starts.
 */
using UnityEngine;

public class loadSplashScreen : MonoBehaviour {
	// Use this for initialization
	void Start () {
        int i = Random.Range(0, this.transform.childCount);
        this.gameObject.transform.GetChild(i).gameObject.SetActive(true);

	}

}
