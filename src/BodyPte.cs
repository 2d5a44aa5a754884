/*
 * Drives one flying enemy through a per-frame state machine in Update, with all speeds scaled by a
 * difficulty read from the saved Level. In its normal cycle it picks one of four entry corners,
 * never the same one twice in a row. It teleports there and flies inward to an x threshold, then
 * wanders in random patterns. A 10 second TiempoMov timer then switches it to flying back out, and
 * a new corner is drawn after that. The public flag overrides this cycle: 1 stuns it for 10
 * seconds through StopTiempo, and 2 or 3 make it sink or shake until Boom destroys it 5 seconds
 * later. A half-second AleteoNormal toggle drives a small wing bob on its own, apart from all
 * other state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class BodyPte : MonoBehaviour {

//Movement independent of distance with the Player with 1 single body-----------------------------------------------------------------
	private int estados, lugar, cont, aleteo, taleteo, lugarAleteo, last;
	/// <summary>
	/// flag1 set to 1 enables the entry phase, flag2 set to 1 means the chosen corner still needs
	/// its one-time setup, and flag3 set to 1 enables wandering.
	/// </summary>
	private int flag1, flag2, flag3;
	private int flag4;//* flag4 is to come back 
	/// <summary>
	/// band set to 1 means a new corner must be drawn, and band2 set to 1 means no TiempoMov timer
	/// is pending for the current wander phase.
	/// </summary>
	private int band, band2;
	/// <summary>
	/// Set to 1 for the upper corners (1 and 3) and 0 for the lower ones, which selects which
	/// wander pattern Update runs.
	/// </summary>
	private int up;
	private Vector2 pos;
	private float rand, xx, yy, difficult;//* rand so that at random the enemy will move independently of the Player

	public int flag;
	public int wobble;
	public float vel, vel2;
	/// <summary>
	/// Time.time at which the next random wander state is drawn; it starts at 0, so the first
	/// wandering frame draws at once.
	/// </summary>
	private float nextTime;

	void Start () {
		cont = 0;
		flag = 0; flag1 = 1; flag2 = 1; flag3 = 0; flag4 = 0;
		band = 1; band2 = 1; aleteo = 0; taleteo = 1;
		last = 0;
		// Level 12, for example, falls in the 11 to 15 range and gives 2, which doubles every
		// speed multiplied by difficult.
		int Level = PlayerPrefs.GetInt("Level"); //Setting the difficulty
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
//wings movement
	IEnumerator AleteoNormal(){
		// Flips aleteo after half a second and sets taleteo so Update starts the next timer, so
		// the bob reverses every 0.5 s.
		yield return new WaitForSeconds(.5f);
        if(aleteo == 1){
			aleteo = 0;
		}else{
			aleteo = 1;
		}
		taleteo = 1;
	}

	void Update () {
		// Each frame applies two one-unit-per-second local moves: lugarAleteo 1 gives (0,2), 2
		// gives (2,0) and 0 gives (1,1). aleteo 1 negates them, so each one-second cycle returns
		// to where it started.
		if(aleteo == 0){//wings movement
			if(lugarAleteo == 1){
				transform.Translate(new Vector2(0,1) * Time.deltaTime);
			}else{
				transform.Translate(new Vector2(1,0) * Time.deltaTime);
			}
			if(lugarAleteo == 2){
				transform.Translate(new Vector2(1,0) * Time.deltaTime);
			}else{
				transform.Translate(new Vector2(0,1) * Time.deltaTime);
			}
		}else{
			if(lugarAleteo == 1){
				transform.Translate(new Vector2(0,-1) * Time.deltaTime);
			}else{
				transform.Translate(new Vector2(-1,0) * Time.deltaTime);
			}
			if(lugarAleteo == 2){
				transform.Translate(new Vector2(-1,0) * Time.deltaTime);
			}else{
				transform.Translate(new Vector2(0,-1) * Time.deltaTime);
			}
		}
		// Clearing taleteo keeps exactly one AleteoNormal pending at a time.
		if(taleteo == 1){
			StartCoroutine(AleteoNormal());
			taleteo = 0;
		}

		// The child shows until StopTiempo hides it and resets flag 10 seconds later, so each stun
		// starts one timer.
		if(flag == 1 && !transform.GetChild(1).gameObject.activeSelf){//stuned
			StartCoroutine(StopTiempo());
			transform.GetChild(1).gameObject.SetActive(true);
		}
		// Boom is started again every frame while flag is 2; the earliest of these destroys the
		// object 5 seconds after the sinking began.
		if(flag == 2){//Harpoon real shot
			transform.Translate(new Vector2(0, -vel) * Time.deltaTime);
			StartCoroutine(Boom());
		}
		if(flag == 3){ //Harpoon fake shot
			// wobble flips every frame, so the body jitters by 6 units per second and flashes red
			// and white. It also recolours the first child of the object found with tag Enemy and
			// sets that child's Cabeza flag to 2.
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
			// Adds a drift that depends on which corner the enemy came from.
			switch(lugar){
				case 1:
					transform.Translate(new Vector2(5, 0) * Time.deltaTime);
					break;
				case 2:
					transform.Translate(new Vector2(0, -3) * Time.deltaTime);
					break;
				case 3:
					transform.Translate(new Vector2(-5, 0) * Time.deltaTime);
					break;
				case 4:
					transform.Translate(new Vector2(0, -3) * Time.deltaTime);
					break;
				default:
					break;
			}
			StartCoroutine(Boom());
		}

		// In the normal cycle the entry, wandering and return blocks are each gated by their own
		// flag, so a handoff set in one block takes effect in the block below it during the same
		// frame.
		if(flag == 0){
			if(flag1 == 1){
				if(band == 1){	//Change side where enemy will go 
					// Random.Range with ints returns 1 to 4; the loop redraws while the result
					// equals last, which starts at 0, so the first draw is never rejected.
					do{
						lugar = Random.Range(1, 5);
					}while(lugar == last);
					band = 0;
				}

				
				// Each corner first runs its setup once while flag2 is 1 and then flies inward.
				// Crossing the x threshold hands control to wandering (flag3) and sets band so the
				// next cycle draws a new corner.
				switch(lugar){
				case 1:	//Left/Up
					if(flag2 == 1){ //Go to the side after beign destroyed
						float scaleX = transform.localScale.x;
						transform.localScale = new Vector3(-scaleX, 1, 1);
						// After this rotation local up points along world +x from an unrotated
						// start, so the (0, vel) move below carries it right. With vel 2 and
						// difficult 1.5 it covers the 12 units from -24 to -12 in 4 seconds.
						transform.Rotate(0, 0, -90);
						PosicionarPtero(-24, 6);
						flag2 = 0;
						up = 1;
						lugarAleteo = 2;
						last = 1;
					}else{	//Go towards the peope	
						transform.Translate(new Vector2(0, vel * difficult) * Time.deltaTime);
						xx = transform.position.x;
						if(xx >= -12){	//Any time it reaches the people
							flag1 = 0;
							flag2 = 1;
							flag3 = 1;
							band = 1;
						}
					}
					break;
				case 2:	//Left/Down
					if(flag2 == 1){
						transform.Rotate(0, 0, 0);
						float scaleX = transform.localScale.x;
						transform.localScale = new Vector3(-scaleX, 1, 1);
						PosicionarPtero(-24, -5);
						flag2 = 0;
						up = 0;
						lugarAleteo = 1;
						last = 2;
					}else{
						transform.Translate(new Vector2(vel * difficult, 0) * Time.deltaTime);
						xx = transform.position.x;
						if(xx >= -13){
							flag1 = 0;
							flag2 = 1;
							flag3 = 1;
							band = 1;
						}
					}
					break;
				case 3:	//Right/Up
					if(flag2 == 1){
						transform.Rotate(0, 0, 90);
						// The right-side corners clear sprite flips on the body and its first
						// child instead of negating the scale.
						gameObject.GetComponent<SpriteRenderer>().flipX = false;
						gameObject.GetComponent<SpriteRenderer>().flipY = false;
						transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().flipX = false;
						transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().flipY = false;
						PosicionarPtero(23, 6);
						flag2 = 0;
						up = 1;
						lugarAleteo = 2;
						last = 3;
					}else{
						transform.Translate(new Vector2(0, vel * difficult) * Time.deltaTime);
						xx = transform.position.x;
						if(xx <= 13){
							flag1 = 0;
							flag2 = 1;
							flag3 = 1;
							band = 1;
						}
					}
					break;
				case 4:	//Right/Down
					if(flag2 == 1){
						transform.Rotate(0, 0, 0);
						gameObject.GetComponent<SpriteRenderer>().flipX = false;
						gameObject.GetComponent<SpriteRenderer>().flipY = false;
						transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().flipX = false;
						transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().flipY = false;
						PosicionarPtero(23, -5);
						flag2 = 0;
						up = 0;
						lugarAleteo = 1;
						last = 4;
					}else{
						transform.Translate(new Vector2(-vel * difficult, 0) * Time.deltaTime);
						xx = transform.position.x;
						if(xx <= 13){
							flag1 = 0;
							flag2 = 1;
							flag3 = 1;
							band = 1;
						}
					}
					break;
				default:
					break;
				}
			}

			if(flag3 == 1){
				// rand gets an integer 1, 2 or 3, so a new estados from 1 to 4 is drawn every 1 to
				// 3 seconds. The bound checks below also switch estados between these draws.
				if (Time.time > nextTime){	//change to random movement every x seconds
					rand = Random.Range(1, 4);
					nextTime = Time.time + rand;
					estados = Random.Range(1, 5);
					// band2 ensures one TiempoMov per wander phase, timed from the first draw.
					if(band2 == 1){
						band2 = 0;
						StartCoroutine(TiempoMov());
					}
				}
				// The upper corners are rotated, so local up runs along world x. For corner 3,
				// states 1 and 2 pace between x 11 and 17, and states 3 and 4 pace between y -2
				// and 8.
				if(up == 1){
					switch(estados){
					case 1:
						lugarAleteo = 0;
						xx = transform.position.x;
						if(lugar == 3){	//right side
							transform.Translate(new Vector2(0, vel2 * 1.5f * difficult) * Time.deltaTime);
							if(xx <= 11){	//til here
								estados = 2;
							}
						}
						if(lugar == 1){	//left side
							transform.Translate(new Vector2(0, -vel2 * 1.5f * difficult) * Time.deltaTime);
							if(xx <= -16){
								estados = 2;
							}
						}
						break;
					case 2:
						lugarAleteo = 0;
						xx = transform.position.x;
						if(lugar == 3){
							transform.Translate(new Vector2(0, -vel2 * 1.5f * difficult) * Time.deltaTime);
							if(xx >= 17){
								estados = 1;
							}
						}
						if(lugar == 1){
							transform.Translate(new Vector2(0, vel2 * 1.5f * difficult) * Time.deltaTime);
							if(xx >= -13){
								estados = 1;
							}
						}
						break;
					case 3:
						lugarAleteo = 0;
						yy = transform.position.y;
						if(lugar == 3){
							transform.Translate(new Vector2(-vel2 * 1.5f * difficult, 0) * Time.deltaTime);
							if(yy <= -2){
								estados = 4;
							}
						}
						if(lugar == 1){
							transform.Translate(new Vector2(vel2 * 1.5f * difficult, 0) * Time.deltaTime);
							if(yy <= -2){
								estados = 4;
							}
						}

						break;
					case 4:
						lugarAleteo = 0;
						yy = transform.position.y;
						if(lugar == 3){
							transform.Translate(new Vector2(vel2 * 1.5f * difficult, 0) * Time.deltaTime);
							if(yy >= 8){
								estados = 3;
							}
						}
						if(lugar == 1){
							transform.Translate(new Vector2(-vel2 * 1.5f * difficult, 0) * Time.deltaTime);
							if(yy >= 8){
								estados = 3;
							}
						}
						break;
					default:
						break;
					}
				}else{
					switch(estados){
					case 1:	//Movement when standing only up and down
						lugarAleteo = 0;	//flying movement position
						transform.Translate(new Vector2(0, vel2 * 1.5f * difficult) * Time.deltaTime);
						yy = transform.position.y;
						if(yy >= -4.5f){
							estados = 2;
						}
						break;
					case 2:
						lugarAleteo = 0;
						transform.Translate(new Vector2(0, -vel2 * 1.5f * difficult) * Time.deltaTime);
						yy = transform.position.y;
						if(yy <= -10f){
							estados = 1;
						}
						break;
					case 3:	//movement only right and left
						lugarAleteo = 1;	//sideway movement position
						xx = transform.position.x;
						if(lugar == 4){
							transform.Translate(new Vector2(-vel2 * 1.5f * difficult, 0) * Time.deltaTime);
							if(xx <= 9){
								estados = 4;
							}
						}
						if(lugar == 2){
							transform.Translate(new Vector2(-vel2 * 1.5f * difficult, 0) * Time.deltaTime);
							if(xx <= -19){
								estados = 4;
							}
						}
						break;
					case 4:
						lugarAleteo = 1;
						xx = transform.position.x;
						if(lugar == 4){
							transform.Translate(new Vector2(vel2 * 1.5f * difficult, 0) * Time.deltaTime);
							if(xx >= 14.5f){
								estados = 3;
							}
						}
						if(lugar == 2){
							transform.Translate(new Vector2(vel2 * 1.5f * difficult, 0) * Time.deltaTime);
							if(xx >= -13.5f){
								estados = 3;
							}
						}
						break;
					default:
						break;
					}
				}
			}

			// Flies outward at 1.5 times the entry speed until x passes 20 or -20. It then
			// restores the scale and undoes the entry rotation (+90 for corner 1, -90 for corner
			// 3), so the next setup starts from the same orientation. Setting flag1 restarts the
			// entry phase with band already 1.
			if(flag4 == 1){
				switch(lugar){
				case 1:
					transform.Translate(new Vector2(0, -vel * 1.5f * difficult) * Time.deltaTime);
					xx = transform.position.x;
					if(xx <= -20f){	//out
						transform.localScale = new Vector3(1f, 1, 1);
						transform.Rotate(0, 0, 90);
						flag4 = 0;
						flag1 = 1;
					}
				break;
				case 2:
					transform.Translate(new Vector2(-vel * 1.5f * difficult, 0) * Time.deltaTime);
					xx = transform.position.x;
					if(xx <= -20f){	//out
						transform.localScale = new Vector3(1f, 1, 1);
						flag4 = 0;
						flag1 = 1;
					}
				break;
				case 3:
					transform.Translate(new Vector2(0, -vel * 1.5f * difficult) * Time.deltaTime);
					xx = transform.position.x;
					if(xx >= 20f){
						transform.localScale = new Vector3(1f, 1, 1);
						transform.Rotate(0, 0, -90);
						flag4 = 0;
						flag1 = 1;
					}
				break;
				case 4:
					transform.Translate(new Vector2(vel * 1.5f * difficult, 0) * Time.deltaTime);
					xx = transform.position.x;
					if(xx >= 20f){
						transform.localScale = new Vector3(1f, 1, 1);
						flag4 = 0;
						flag1 = 1;
					}
				break;
				default: 
				break;
				}
			}
			
		}
	}

	/// <summary>
	/// Teleports to integer world coordinates and clears flag2 so the corner setup does not repeat.
	/// </summary>
	void PosicionarPtero(int x, int y){
		transform.position = new Vector2(x, y);
		flag2 = 0;
	}

	/// <summary>
	/// Ten seconds after wandering began, this stops wandering, starts the return flight and
	/// re-arms band2 for the next cycle.
	/// </summary>
	IEnumerator TiempoMov() {
		yield return new WaitForSeconds(10);
		flag3 = 0;
		flag4 = 1;
		band2 = 1;
	}

	/// <summary>
	/// Hides the stun child after 10 seconds. It leaves flag at 3 so a fake shot made during the
	/// stun keeps running, and any other value returns to 0.
	/// </summary>
	IEnumerator StopTiempo() {
		yield return new WaitForSeconds(10);
		transform.GetChild(1).gameObject.SetActive(false);
		if(flag != 3){
			flag = 0;
		}
	}

	/// <summary>
	/// Destroys the whole enemy 5 seconds after it is started.
	/// </summary>
	IEnumerator Boom() {
		yield return new WaitForSeconds(5);
		Destroy(gameObject);
	}
}
