/*
 * Moves a tutorial aiming target to a random spot one second after start and after each trigger
 * hit. The fifth hit calls Tutorial.FinishAim instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Punteria : MonoBehaviour {

    int count;
    public GameObject boom;
	
	// Use this for initialization
	void Start () {

        StartCoroutine(NewPlace());

	}

    private void OnTriggerEnter2D()
    {

        count++;
        
        if(count == 5)
        {
            GameObject.Find("GameManager").GetComponent<Tutorial>().FinishAim();
        }else
        {
            // The target is parked far off screen until the coroutine moves it, so it cannot be
            // hit again during the delay.
            transform.position = new Vector3(100, 10, 0);
            StartCoroutine(NewPlace());
        }
    }

    IEnumerator NewPlace()
    {
        yield return new WaitForSeconds(1);
        // With int arguments, Random.Range excludes the maximum, so x is a whole number from 1 to
        // 12 and y from -5 to 3.
        float newX = Random.Range(1, 13);
        float newY = Random.Range(-5, 4);
        transform.position = new Vector3(newX, newY, 0);
    }
}
