/*
 * A power-up that drifts like the collectible items and reacts to a tap or a click. It plays "Ice
 * Sound" and reads tipeBoss from the Manager's GameManagerScript. It then sets flag to 1 on the
 * enemy's body component for that type (1 Body, 2 BodySpino, 3 BodyPte) and on the Cabeza of the
 * enemy's first child. Finally tiempo grows the object, spawns pop effects and destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class powerUp : MonoBehaviour {

    float posX;
    float posY;
    public float pointX;
    public float pointY;
    int estados;
    float x;
    float y;
    Vector2 pos;
    public GameObject pop;
    int tipeBoss;

// Use this for initialization
void Start () {
        estados = 1;
    }
	
	// Update is called once per frame
	void Update () {

        if (estados == 1)
        {
            Vector3 targetP = transform.position;
            // A fresh random target in [−2, 2] on each axis is drawn every frame. The stop test
            // uses that same frame's target.
            posX = Random.Range(-2.0f, 2.0f);
            posY = Random.Range(-2.0f, 2.0f);
            Vector2 tar = new Vector2(posX, posY);
            transform.position = Vector2.Lerp(targetP, tar, Time.deltaTime * 2);
            x = transform.position.x;
            y = transform.position.y;
            float magnitude = Mathf.Sqrt(Mathf.Pow(x - posX, 2) + Mathf.Pow(y - posY, 2));
            // Once within 1 unit, estados stays 0 and the drift stops for good.
            if(magnitude <= 1)
            {
                estados = 0;
            }
        }


        if (Input.touchCount > 0)
        {
            // The break below ends this loop after the first matching hit, so one tap triggers the
            // effect once per frame.
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    RaycastHit2D hitInfo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                    string hitTag = hitInfo.collider != null ? hitInfo.collider.tag : null;
                    // The hit must be this object, so only the power-up under the finger responds.
                    if (hitTag == "PowerUp" && hitInfo.collider.gameObject == gameObject)
                    {
                       
                        


                        AudioSource audio = GameObject.Find("Ice Sound").GetComponent<AudioSource>();
                        audio.Play();

                        // tipeBoss is read again on each press, so the current boss type decides
                        // which body component gets the flag. A value other than 1, 2 or 3 sets no
                        // body flag, but the Cabeza flag below is still set.
                        tipeBoss = GameObject.FindWithTag("Manager").GetComponent<GameManagerScript>().tipeBoss;
                        if(tipeBoss == 1)
                        {
                            GameObject.FindWithTag("Enemy").GetComponent<Body>().flag = 1;
                        }
                        if(tipeBoss == 2)
                        {
                            GameObject.FindWithTag("Enemy").GetComponent<BodySpino>().flag = 1;
                        }
                        if (tipeBoss == 3)
                        {
                            GameObject.FindWithTag("Enemy").GetComponent<BodyPte>().flag = 1;
                        }
                        // This expects the enemy's first child to carry a Cabeza component.
                        GameObject.FindWithTag("Enemy").transform.GetChild(0).GetComponent<Cabeza>().flag = 1;
                        StartCoroutine(tiempo());
                        break;
                    }
                }
            }
        }


        

    }



    private void OnMouseDown()
    {
        RaycastHit2D hitInfo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
        // Like Update, the raycast finds the collider under the pointer. Here only the tag is
        // checked, not that the collider is this object.
        string hitTag = hitInfo.collider.tag;

        // On a touch screen the tap also comes as a mouse press; Update has taken it.
        if (hitTag == "PowerUp" && Input.touchCount == 0)
        {
            AudioSource audio = GameObject.Find("Ice Sound").GetComponent<AudioSource>();
            audio.Play();

            tipeBoss = GameObject.FindWithTag("Manager").GetComponent<GameManagerScript>().tipeBoss;
            if (tipeBoss == 1)
            {
                GameObject.FindWithTag("Enemy").GetComponent<Body>().flag = 1;
            }
            if (tipeBoss == 2)
            {
                GameObject.FindWithTag("Enemy").GetComponent<BodySpino>().flag = 1;
            }
            if (tipeBoss == 3)
            {
                GameObject.FindWithTag("Enemy").GetComponent<BodyPte>().flag = 1;
            }
            GameObject.FindWithTag("Enemy").transform.GetChild(0).GetComponent<Cabeza>().flag = 1;
            StartCoroutine(tiempo());

        }

    }


    IEnumerator tiempo()
    {
        // Growth of 0.1 every 0.02 s from a scale of 1 takes roughly eight steps, each spawning
        // one pop.
        while (transform.localScale.x <= 1.7)
        {
            transform.localScale += new Vector3(0.1F, 0.1F, 0);
            yield return new WaitForSeconds(0.02f);
            // pos holds the last ItemSelected position found, or (0, 0) if none has been found.
            if (GameObject.FindGameObjectWithTag("ItemSelected"))
            {
                pos = GameObject.FindGameObjectWithTag("ItemSelected").transform.position;
            }

            Instantiate(pop, pos, Quaternion.identity);
        }

        Destroy(this.gameObject);

    }

}
