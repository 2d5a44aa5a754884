using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopLife : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // A new coroutine starts every frame. The first to finish destroys the object about 1 s
        // after it appeared.
        StartCoroutine(popLive());

    }

    IEnumerator popLive()
    {
        yield return new WaitForSeconds(1f);
        Destroy(this.gameObject);

    }
}
