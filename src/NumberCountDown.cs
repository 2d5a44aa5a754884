/*
 * Animates a countdown sprite. Every frame it grows the object toward three times unit scale, and
 * 0.4 seconds after Start it begins fading the sprite toward clear.
 */
using UnityEngine;
using System.Collections;

public class NumberCountDown : MonoBehaviour {
    float damping = 11;
    bool fade = false;
    Color temp;

    void Start() {
        StartCoroutine(wait());
    }

    // Update is called once per frame
    void Update() {
        transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one * 3, Time.deltaTime*damping);
        temp = this.GetComponent<SpriteRenderer>().color;
        if (fade){
            this.GetComponent<SpriteRenderer>().color = Color.Lerp(temp, Color.clear, Time.deltaTime * 6);
            // The first child, and that child's first child, are lerped from the parent's current
            // colour, not their own, so they follow the parent's fade.
            if (transform.childCount > 0) {
                transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.Lerp(temp, Color.clear, Time.deltaTime * 6);
                if (transform.GetChild(0).childCount > 0) {
                    transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color = Color.Lerp(temp, Color.clear, Time.deltaTime * 6);
                
                }
            }
        }
    }

    IEnumerator wait(){
        yield return new WaitForSeconds(.4f);
        fade = true;
    }
}
