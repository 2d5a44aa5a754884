/*
 * A collectible item that drifts at first and can be tapped or clicked at any time to collect it.
 * While estados is 1, Update eases it toward a random point in the 4x4 square around the origin
 * until it comes within 1 unit of that frame's point. A tap (Update) or a mouse click
 * (OnMouseDown) plays the item sound, then either adds one to the saved count under "Item[id]" or,
 * when kind is 2, stores 1 under "Dinnos[id]" and refreshes Dinnos. The tiempo coroutine then
 * grows the object, spawning pop effects, and destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemTap : MonoBehaviour {
    public int id;
    public int kind;
    public int flag1;
    public int flag2;
    public int life;

    public float posX;
    public float posY;
    public float posX2;
    public float posY2;
    float x;
    float y;
    Vector2 positionA;
    Vector2 pos;
    public float tiempoVida = 10f;
    public GameObject pop;
    public float pointX;
    public float pointY;
    int estados;
    int tipeBoss;


    // Use this for initialization
   
    void Start () {
        estados = 1;
	}


    // Update is called once per frame

    void Update() {
        if (estados == 1)
        {
            Vector3 targetP = transform.position;
            // A new target is drawn every frame, so the motion wanders rather than heading to one
            // fixed point.
            posX = Random.Range(-2.0f, 2.0f);
            posY = Random.Range(-2.0f, 2.0f);
            Vector2 tar = new Vector2(posX, posY);
            transform.position = Vector2.Lerp(targetP, tar, Time.deltaTime * 2);
            x = transform.position.x;
            y = transform.position.y;
            float magnitude = Mathf.Sqrt(Mathf.Pow(x - posX, 2) + Mathf.Pow(y - posY, 2));
            // Once estados is 0, nothing in this class sets it back to 1, so the drift happens
            // only once.
            if (magnitude <= 1)
            {
                estados = 0;
            }
        }


        if (Input.touchCount > 0)
        {
            print("Second line");
            for (int i = 0; i < Input.touchCount; i++)
            {
                // The break below ends the loop after the first hit, so one tap collects the item
                // once per frame.
                if (Input.GetMouseButtonDown(0))
                {
                    RaycastHit2D hitInfo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                    string hitTag = hitInfo.collider != null ? hitInfo.collider.tag : null;
                    // The collider must be this object, so only the tapped item reacts when
                    // several tagged Item are on screen.
                    if (hitTag == "Item" && hitInfo.collider.gameObject == gameObject)
                    {



                        AudioSource audio = GameObject.Find("Item Audio").GetComponent<AudioSource>();
                        audio.Play();

                        if (kind != 2)
                        {
                            // PlayerPrefs.GetInt returns 0 for a missing key, so the first pickup
                            // stores 1.
                            int itemCount = PlayerPrefs.GetInt("Item[" + id + "]");
                            itemCount++;
                            PlayerPrefs.SetInt("Item[" + id + "]", itemCount);
                            print(GameObject.Find("Items").GetComponent<ItemList>().Items[id].name + "  " + itemCount);

                        }
                        else
                        {
                            // Kind 2 stores a flag, not a count, so collecting it again leaves the
                            // value at 1.
                            PlayerPrefs.SetInt("Dinnos[" + id + "]", 1);
                            GameObject.Find("Dinnos").GetComponent<Dinnos>().UpdateDinnos();
                        }

                        StartCoroutine(tiempo());
                        break;
                    }
                }
            }

        }
    }
    private void OnMouseDown()
    {
        // A raycast with zero direction returns the collider lying under the pointer.
        RaycastHit2D hitInfo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
        string hitTag = hitInfo.collider.tag;
        // On a touch screen the tap also comes as a mouse press; Update has taken it.
        if (hitTag == "Item" && Input.touchCount == 0)
        {
            print("First line");

            AudioSource audio = GameObject.Find("Item Audio").GetComponent<AudioSource>();
            audio.Play();

            if (kind != 2)
            {
                int itemCount = PlayerPrefs.GetInt("Item[" + id + "]");
                itemCount++;
                PlayerPrefs.SetInt("Item[" + id + "]", itemCount);
                print(GameObject.Find("Items").GetComponent<ItemList>().Items[id].name + "  " + itemCount);

            }
            else
            {
                PlayerPrefs.SetInt("Dinnos[" + id + "]", 1);
                GameObject.Find("Dinnos").GetComponent<Dinnos>().UpdateDinnos();
            }

            StartCoroutine(tiempo());
        }
    }



        IEnumerator tiempo()
    {
        print("Third line");
        // Each step adds 0.1 to the scale and waits 0.02 s. Starting from a scale of 1, that is
        // roughly eight steps and eight pops before the object is destroyed.
        while (transform.localScale.x <= 1.7)
        {
            transform.localScale += new Vector3(0.1F, 0.1F, 0);
            yield return new WaitForSeconds(0.02f);
            // pos keeps the last position found. If no object tagged ItemSelected has been found
            // yet, pop spawns at pos's default of (0, 0).
            if (GameObject.FindGameObjectWithTag("ItemSelected"))
            {
                pos = GameObject.FindGameObjectWithTag("ItemSelected").transform.position;
            }

            Instantiate(pop, pos, Quaternion.identity);
        }

        Destroy(this.gameObject);

    }
}
