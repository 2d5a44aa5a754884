/*
 * Moves a fog sprite along diagonal legs at 0.5 units per second on each axis. With lado 1 it goes
 * up-left until x ≤ −5.6 and y ≥ −1.1, then down-right until x ≥ 1.5 and y ≤ −6.1. With lado 0 it
 * goes up-right to x ≥ 4.7, y ≥ −2.7 and back down-left. Each return to that low point switches
 * lado.
 */
using UnityEngine;

public class Neblina_fondo : MonoBehaviour {
	float x;
	float y;
	float vel;
	 int capa;
	 int band;
	 int band2;
	 int lado;

	// Use this for initialization
	void Start () {
		band = 1 ;
		lado = 1;
		band2 = 1;
		vel = 0.5f;
		
	}
	
	// Update is called once per frame
	void Update () {
		x = transform.position.x;
		y = transform.position.y;
		if (lado == 1) {
				if (band == 1) {
					transform.Translate (new Vector2 (-vel, vel) * Time.deltaTime);
					if (x <= -5.6f && y >= -1.1f)
						band = 0;
				} else {
					transform.Translate (new Vector2 (vel, -vel) * Time.deltaTime);
					if (x >= 1.5f && y <= -6.1f) {
						band = 1;
						lado = 0;
					}
				}
		} else {
			if (band2 == 1) {
				transform.Translate (new Vector2 (vel, vel) * Time.deltaTime);
				if (x >= 4.7f && y >= -2.7f)
					band2 = 0;
			} else {
				transform.Translate (new Vector2 (-vel, -vel) * Time.deltaTime);
				if (x <= 1.5f && y <= -6.1f) {
					band2 = 1;
					lado = 1;
				}
			}
		}

	
	}
}
