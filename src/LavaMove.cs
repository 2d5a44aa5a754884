/*
 * Scrolls the sprite left at 1 unit per second and moves it from x −35 back to about x 36 to
 * repeat. The sorting order drops from 8 to 7 once x crosses 0, and goes back to 8 after the wrap.
 */
using UnityEngine;

public class LavaMove : MonoBehaviour {

    float x;
    int capa;
    int band;
    public SpriteRenderer sprite;

	// Use this for initialization
	void Start () {
        band = 1;
	}
	
	// Update is called once per frame
	void Update () {
        transform.Translate(new Vector2(-1, 0) * Time.deltaTime);
        x = transform.position.x;
        if(x <= -35)
        {
            transform.position = new Vector2(35.96f, -9.4f);
        }
        if (x >= 35)
        {
            sprite.sortingOrder = 8;
            band = 1;
        }
        // band makes the drop happen once per pass instead of every frame.
        if(x <= 0 && band == 1)
        {
            sprite.sortingOrder = 7;
            band = 0;
        }
    }
}
