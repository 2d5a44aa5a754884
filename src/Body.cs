/*
 * Moves an enemy body inside the left, right, up and down bounds, picking a random move every
 * timeMin to timeMax seconds, and runs its stun (flag 1), sink-away (flag 2) and hit-shake (flag
 * 3) states from Update. flag is public so other scripts set it, and Update also forces flag 2
 * once the GameManager countdown reaches zero. rand selects the move: 1 and 2 go through updown, 3
 * and 4 through leftright, and those methods rewrite rand to reverse or switch direction at a
 * bound. Movement speed is vel scaled by difficult, which Start sets once from the saved Level.
 */
using UnityEngine;
using System.Collections;

public class Body : MonoBehaviour {

	public float left,right,up,down;
	public float vel,timeMin,timeMax,proba;
	private float nextTime = 0.0f;
	private float difficult;
	private int rand;
	private int prob;
	private float rand2;
	private float rand3;
	private int band1 = 0, band2 = 0, band3 = 0, band4 = 0;
	private Animator anim;
	int tpasos = 1;
	int wobble = 0;
	int pasos = 0;
	public int flag;
    int wait;
    int contUp;
    public GameObject boneImage;
    private GameObject gameManager;
    private float tiempo;

	// Use this for initialization
	void Start () {
        contUp = 0;
        gameManager = GameObject.Find("GameManager");
		anim = this.transform.GetChild (0).GetComponent<Animator> ();
		rand = 0;
		rand2 = 0;
		flag = 0;
		// Levels up to 5 give 1, 6 to 10 give 1.5, and so on up to 21 to 25 at 3; a Level above 25
		// matches no branch and leaves difficult at 0, so updown and leftright add no speed.
		int currentScene =  PlayerPrefs.GetInt ("Level");
		if (currentScene <= 5) {
			difficult = 1f;
		}
		if (currentScene > 5 && currentScene <= 10) {
			difficult = 1.5f;
		}
		if (currentScene > 10 && currentScene <= 15) {
			difficult = 2.0f;
		}
		if (currentScene > 15 && currentScene <= 20) {
			difficult = 2.5f;
		}
		if (currentScene > 20 && currentScene <= 25) {
			difficult = 3.0f;
		}
	}
	
	// Update is called once per frame
	void Update () {
        tiempo = gameManager.GetComponent<GameOverCountDown>().gameOverCountDownSeconds;
        if (tiempo <= 0)
            flag = 2;
        if (Time.time > nextTime) {
			rand2 = Random.Range(timeMin,timeMax);
			nextTime = Time.time+rand2;
			// The integer Random.Range excludes its max, so rand3 is 1 to 10; with proba 3, values
			// 1 to 3 (30%) keep the body idle (band4 0) and 4 to 10 pick a new rand from 1 to 4.
			rand3 = Random.Range(1,11);
			if (rand3 <= proba) {
				band4 = 0;
			}
			if (rand3 > proba) {
				band4 = 1;
				rand = Random.Range(1,5);
			}
		} 

		if (flag == 1 && !transform.GetChild(1).gameObject.activeSelf) {
			// The ice child shows until StopTiempo ends, so each stun starts one timer.
			StartCoroutine(StopTiempo());
			transform.GetChild(1).gameObject.SetActive(true);
		}

		// Every frame in flag 2 moves the body down and starts another DisableBoss; the first one
		// to finish deactivates the object four seconds later.
		if (flag == 2) {
			transform.Translate((new Vector2(0,-vel))*Time.deltaTime);
            this.StartCoroutine(DisableBoss());
           
        }

		if (flag == 3) {
			// wobble alternates each frame between a step right with a red tint and a step left
			// with a white tint, shaking the body while it sinks; the first child of the
			// Enemy-tagged object gets the same tint and its Cabeza flag set to 2, and Boom,
			// started every frame, destroys the object after five seconds.
			if(wobble == 0){
				transform.Translate((new Vector2(6,0))*Time.deltaTime);
				wobble = 1;
                GetComponent<SpriteRenderer>().color = Color.red;
                GameObject.FindWithTag("Enemy").transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.red;
                GameObject.FindWithTag("Enemy").transform.GetChild(0).GetComponent<Cabeza>().flag = 2;

            }else{
				transform.Translate((new Vector2(-6,0))*Time.deltaTime);
				wobble = 0;
                GetComponent<SpriteRenderer>().color = Color.white;
                GameObject.FindWithTag("Enemy").transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.white;
            }
			transform.Translate((new Vector2(0,-2))*Time.deltaTime);
			StartCoroutine(Boom());
		}
        
			// The body moves only while idle and band4 is 1; cases 1 and 2 set band1 for up or
			// down, and 3 and 4 set band2 for left or right.
			if (flag == 0 && band4 == 1)
            {
                switch (rand)
                {
                    case 1:
                        band1 = 1;
                        updown();
                        break;
                    case 2:
                        band1 = 0;
                        updown();
                        break;
                    case 3:
                        band2 = 0;
                        leftright();
                        break;
                    case 4:
                        band2 = 1;
                        leftright();
                        break;
                }
            }
        }
	

	void updown () {
		if (band1 == 0) {
			if (transform.position.y > down) {
                transform.Translate((new Vector2 (0, -vel*difficult)) * Time.deltaTime);
			} else {
				band1 = 1;
				rand = 1;
			}
		}
		// contUp counts frames of upward movement; after 25 of them rand becomes 3, so the next
		// frames go left through leftright, which resets contUp.
		if (band1 == 1) {
			if (transform.position.y < up) {
                transform.Translate((new Vector2 (0, vel*difficult)) * Time.deltaTime);
                contUp++;
                if (contUp >= 25)
                {
                    rand = 3;
                }
                
            } else {
				band1 = 0;
				rand = 2;
			}
		}

		
	}
    void OnTriggerEnter2D(Collider2D col)
    {
        anim.SetTrigger("Beaten");
        // The colliding object must carry a DinoBehavior; its weight reaches
        // BarraHambre.DamageDino, which multiplies it by 2.5 on the hunger bar.
        GameObject.Find("GameManager").GetComponent<BarraHambre>().DamageDino(col.GetComponent<DinoBehavior>().weight);
        boneImage.GetComponent <BarraHambreDamage>().Damage();
    }
    void leftright () {
		if (band2 == 0) {
			if (transform.position.x > left) {
                transform.Translate((new Vector2 (-vel*difficult, 0)) * Time.deltaTime);
                contUp = 0;
            } else {
				band2 = 1;
				rand = 4;
			}
		}
		if (band2 == 1) {
			if (transform.position.x < right) {
                transform.Translate((new Vector2 (vel*difficult, 0)) * Time.deltaTime);
            } else {
				band2 = 0;
				rand = 3;
			}
		}
		// pasos flips every second through Steps, bobbing the body up or down one unit per second
		// while it walks; tpasos keeps a single Steps timer running at a time.
		if(pasos == 0){
			transform.Translate((new Vector2 (0, 1)) * Time.deltaTime);
		}else{
			transform.Translate((new Vector2 (0, -1)) * Time.deltaTime);
		}
		if(tpasos == 1){
			StartCoroutine(Steps());
			tpasos = 0;
		}
	}


    IEnumerator DisableBoss() {
        yield return new WaitForSeconds(4);
        transform.gameObject.SetActive(false);
    }
	IEnumerator StopTiempo(){
		yield return new WaitForSeconds (10);
		transform.GetChild(1).gameObject.SetActive(false);
		// A hit (flag 3) that arrives during the stun is kept; otherwise the body returns to idle.
		if (flag != 3) {
			flag = 0;
		}
	}
	IEnumerator Boom(){
		yield return new WaitForSeconds (5);
		Destroy (this.gameObject);
	}
    
	IEnumerator Steps(){
		yield return new WaitForSeconds (1);
		if(pasos == 1){
			pasos = 0;
		}else{
			pasos =1;
		}
		tpasos = 1;
	}
}
