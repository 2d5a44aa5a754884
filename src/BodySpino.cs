using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ground enemy that rises from y = -15 on a random side, wanders for 7 seconds, then sinks back
/// and repeats; flag has the same stun/shot meanings as BodyPte.
/// </summary>
public class BodySpino : MonoBehaviour {
	private int lugar;	//Puede aparecer en dos distintos lugares
	private int band, band2;
	private Animator anim;
	private Vector3 size1 = new Vector3(-0.8f, 0.8f, 0.8f);
	private Vector3 size2 = new Vector3(0.8f, 0.8f, 0.8f);
//--Movimiento independiente de la distancia con el Player con 1 solo cuerpo---------------------------------------------------------------------------------
	private int flag1, lado, estados;	//flag1 to come back to initial position
	public int vel;
	/// <summary>
	/// Wander limits: up/down bound y; left1/right1 bound x on side 1 and left2/right2 on side 2.
	/// </summary>
	public float up, down, left1, right1, left2, right2;	//Specific turning points for the different movements
	public int stop, stop1, stop2, stop3;
	private float xx, yy;
	public int flag, pasos; //step flags
	public int tpasos = 1;
	public int wobble;
	private float rand;
	private float nextTime;	//Randomness within time
	private float difficult;	//Difficulty level (Increase velocity)
	public GameObject boneImage;
    public Transform target;

	void Start () {
		anim = transform.GetChild(0).GetComponent<Animator>();
		stop = 0; stop1 = 0; stop2 = 1; stop3 = 1;
		band = 1; band2 = 1; flag = 0; flag1 = 1;
		int Level = PlayerPrefs.GetInt("Level"); //Setting the difficulty
        // Levels above 25 leave difficult at 0, which stops all scaled movement.
        if(Level <= 5)
            difficult = 1f;
        if(Level > 5 && Level <= 10){
            difficult = 1.5f;
        }
		if(Level > 10 && Level <= 15){
            difficult = 2f;
        }
		if(Level > 15 && Level <= 20){
            difficult = 2.5f;
        }
		if(Level > 20 && Level <= 25){
            difficult = 3f;
        }
	}

	void Update() {
		if(flag == 1 && !transform.GetChild(1).gameObject.activeSelf){	//If the spino is stuned
			StartCoroutine(StopTiempo());
			transform.GetChild(1).gameObject.SetActive(true);
		}
		if(flag == 2){	//Harpoon real shot
			transform.Translate(new Vector2(0, -vel) * Time.deltaTime);
			StartCoroutine(Boom());
		}
		if(flag == 3){ //Harpoon fake shot
			if(wobble == 0){
				transform.Translate(new Vector2(6, 0) * Time.deltaTime);	//red enemy
				wobble = 1;
				GetComponent<SpriteRenderer>().color = Color.red;
				GameObject.FindWithTag("Enemy").transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.red;
				GameObject.FindWithTag("Enemy").transform.GetChild(0).GetComponent<Cabeza>().flag = 2;
			}else{
				transform.Translate(new Vector2(-6, 0) * Time.deltaTime);	//enemy back to normal
				wobble = 0;
				GetComponent<SpriteRenderer>().color = Color.white;
				GameObject.FindWithTag("Enemy").transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.white;
			}
			transform.Translate(new Vector2(0, -2) * Time.deltaTime);
			StartCoroutine(Boom());
		}
		if (flag == 0){
			if (stop1 == 0){	//First it will move down where the Player is, stop1
				if(band == 1){
					// int Range(1,3) gives only 1 or 2.
					lugar = Random.Range(1, 3);//left or right
					band = 0;
				}
				switch(lugar){
				case 1:
					if(flag1 == 1){	//First appearance 
						transform.localScale = size1;	//scale related to the side, left
						// Upper bound is exclusive, so the spawn x is from left1 up to one below
						// right1 after rounding.
						lado = Random.Range(Mathf.RoundToInt(left1), Mathf.RoundToInt(right1));	//In acertain part of that side
						PosicionarSpino(lado, -15);
						flag1 = 0;
					}else{	
						transform.Translate(new Vector2(0, vel * difficult) * Time.deltaTime);
						yy = transform.position.y;
						// Reaching y = -4 hands over to wandering by clearing stop2; flag1 and
						// band are rearmed for the next entry.
						if(yy >= -4){
							stop1 = 1;	//it reached where the Player is
							flag1 = 1;
							band = 1;
							stop2 = 0;	//random movements
						}
					}
					break;
				case 2:
					if(flag1 == 1){
						transform.localScale = size2;	//scale related to the side, right
						lado = Random.Range(Mathf.RoundToInt(left2), Mathf.RoundToInt(right2));	//In acertain part of that side
						PosicionarSpino(lado, -15);
						flag1 = 0;
					}else{	
						transform.Translate(new Vector2(0, vel * difficult) * Time.deltaTime);
						yy = transform.position.y;
						if(yy >= -4){
							stop1 = 1;
							flag1 = 1;
							band = 1;
							stop2 = 0;
						}
					}
				break;
				default:
					break;
				}
			}
			// stop1 stays 1 after entry, so entry logic is skipped until the exit sets it back to
			// 0.
			if (stop2 == 0){	//Random movements for x time !!!stop2 at this point should be 0
				if (Time.time > nextTime){	//change to random movement every x seconds
					int maxSeconds = 0;
					// States 1 and 2 last 1 second (Range(1,2)); states 3 and 4 are only reached
					// by bouncing from 3, and a roll of 3 lasts 1 or 2 seconds.
					estados = Random.Range(1, 4);
					if(estados <= 2){
						maxSeconds = 2;
					}else{
						maxSeconds = 3;
					}
					rand = Random.Range(1,maxSeconds);
					nextTime = Time.time + rand;
					if(band2 == 1){
						band2 = 0;
						StartCoroutine(TiempoMov());	//Move random for x seconds then go back out
					}
				}
				yy = transform.position.y;
				xx = transform.position.x;
				switch(estados){
				case 1:
					transform.Translate(new Vector2(0, vel * difficult) * Time.deltaTime);
					if(yy >= up){
						estados = 2;
					}
					break;
				case 2:
					transform.Translate(new Vector2(0, -1 * vel * difficult) * Time.deltaTime);
					if(yy <= down){
						estados = 1;
					}
					break;
				case 3:
					if(lugar == 1){
						transform.Translate(new Vector2(-1 * vel * difficult, 0) * Time.deltaTime);
						if(xx <= left1){
							estados = 4;
						}
					}else{
						transform.Translate(new Vector2(-1 * vel * difficult, 0) * Time.deltaTime);
						if(xx <= left2){
							estados = 4;
						}
					}
					// Walking sideways adds a small vertical bob to look like steps.
					pasosSteps();
					break;
				case 4:
					if(lugar == 1){
						transform.Translate(new Vector2(1 * vel * difficult, 0) * Time.deltaTime);
						if(xx >= right1){
							estados = 3;
						}
					}else{
						transform.Translate(new Vector2(1 * vel * difficult, 0) * Time.deltaTime);
						if(xx >= right2){
							estados = 3;
						}
					}
					pasosSteps();
					break;
				default:
					break;
				}
			}
			if(stop3 == 0){ //Go back down to be destroyed
				transform.Translate(new Vector2(0, -vel * difficult) * Time.deltaTime);
				yy = transform.position.y;
				// Below y = -15 the enemy is back at spawn depth; clearing stop1 restarts entry
				// with a new side.
				if(yy <= -15){
					stop3 = 1;
					stop1 = 0; //return to initial state, Begins go down
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col) {
		// Any trigger contact, not only the player, plays the hit animation and damages the hunger
		// bar.
		anim.SetTrigger("Beaten");
		boneImage.GetComponent<BarraHambreDamage>().Damage(); //Damage Bar
	}

	void PosicionarSpino(int x, int y){
		transform.position = new Vector2(x, y);
		flag1 = 0;
	}

	/// <summary>
	/// Ends wandering after 7 seconds and starts the descent; band2 lets the next wander phase
	/// start its own timer.
	/// </summary>
	IEnumerator TiempoMov() {
		yield return new WaitForSeconds(7);
		stop2 = 1;	//random movement
		stop3 = 0;	//returning point
		band2 = 1;
	}

	void pasosSteps() {
		if(pasos == 0){
			transform.Translate(new Vector2(0, 1) * Time.deltaTime);
		}else{
			transform.Translate(new Vector2(0, -1) * Time.deltaTime);
		}
		// tpasos keeps one Steps coroutine pending, so pasos flips once per second.
		if(tpasos == 1){
			StartCoroutine(Steps());
			tpasos = 0;
		}
	}

	IEnumerator Steps() {
		yield return new WaitForSeconds(1);
		if(pasos == 1){
			pasos = 0;
		}else{
			pasos = 1;
		}
		tpasos = 1;
	}

	IEnumerator StopTiempo() {
		yield return new WaitForSeconds(10);
		transform.GetChild(1).gameObject.SetActive(false);
		if(flag != 3){
			flag = 0;
		}
	}

	IEnumerator Boom() {
		yield return new WaitForSeconds(5);
		Destroy(gameObject);
	}

}
