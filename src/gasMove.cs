/*
 * Scrolls the sprite left at 3 units per second. Once x reaches −37 it moves to (40.3, −7.62) to
 * repeat the pass.
 */
using UnityEngine;

public class gasMove : MonoBehaviour {

    float x;
    int capa;
    int band;

	// Use this for initialization
	void Start () {
        band = 1;
	}
	
	// Update is called once per frame
	void Update () {
        transform.Translate(new Vector2(-3, 0) * Time.deltaTime);
        x = transform.position.x;
        if (x <= -37)
        {
            transform.position = new Vector2(40.3f, -7.62f);
        }
        if (x >= 35)
        {
            band = 1;
        }
        if (x <= 0 && band == 1)
        {
            band = 0;
        }
    }
}
