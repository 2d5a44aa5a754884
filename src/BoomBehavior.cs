/*
 * Shows an explosion effect chosen by type when LaunchBoom is called: type 0 shows the sprite for
 * one second, type 1 triggers the Launch animation and emits the second child's particles for 0.3
 * seconds, and type 2 shows its own and its first child's sprite for 0.6 seconds with a bang
 * sound. Every launch also shakes the Camera object.
 */
using UnityEngine;
using System.Collections;

public class BoomBehavior : MonoBehaviour {

    //Animaciones
    private const string BOOM = "Launch";
    public int type;//O 4D,1 Dente, 2 Rexdie
    public AudioSource bangSound;
    
	// Use this for initialization
	void Start () {
        // Shake strength is the Cannon's power divided by 15, so a power of 30 gives 2; this
        // component sets it only once, at Start.
        GameObject.Find("Camera").GetComponent<cameraShake>().shakeAmount = GameObject.Find("Cannon").GetComponent<CannonScript>().power / 15;
	}

    public void LaunchBoom()
    {
        GameObject.Find("Camera").GetComponent<cameraShake>().shake = 0.30f;
        switch (type)
        {
            case 0:
                // Resetting rotation keeps the effect upright regardless of the object's rotation
                // before the launch.
                transform.rotation = Quaternion.identity;
                this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
                StartCoroutine(HideBoom());
                break;
            case 1:
                transform.rotation = Quaternion.identity;
                this.gameObject.GetComponent<Animator>().SetTrigger(BOOM);
                transform.GetChild(1).GetComponent<ParticleSystem>().enableEmission = true;
                transform.GetChild(1).GetComponent<ParticleSystem>().Play();
                StartCoroutine(HideBoomP());
                break;
            case 2:
                transform.rotation = Quaternion.identity;
                this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
                this.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                StartCoroutine(HideBoom2());
                bangSound.Play();
                break;
        }
    }

    IEnumerator HideBoom()
    {
        yield return new WaitForSeconds(1); //Tiempo que dura la explosión
        this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
    }
    IEnumerator HideBoom2()
    {
        yield return new WaitForSeconds(0.6f); //Tiempo que dura la explosión
        this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
        this.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
    }
    IEnumerator HideBoomP()
    {
        yield return new WaitForSeconds(0.3f); //Tiempo que dura la explosión
        this.transform.GetChild(1).GetComponent<ParticleSystem>().enableEmission = false;
    }
}
