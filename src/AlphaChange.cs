/*
 * Fades the attached sprite in: Start makes it fully transparent and starts a 0.2 s timer, after
 * which Update eases its color toward opaque white every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AlphaChange : MonoBehaviour {

  public float speed = 5;
   bool fade;

	// Use this for initialization
	void Start () {

        GetComponent<SpriteRenderer>().color = Color.clear;
        StartCoroutine(wait());


	}
	
	// Update is called once per frame
	void Update () {

        Color color = GetComponent<SpriteRenderer>().color;
        // The lerp only approaches white, so the 0.95 alpha cutoff is what ends the fade.
        if (color.a < 0.95f && fade == true)
        {
            GetComponent<SpriteRenderer>().color = Color.Lerp(color, Color.white, Time.deltaTime * speed);
        }
	}

    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.2F);
        fade = true;
    }
}
