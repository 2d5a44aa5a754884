/*
 * Animates an object in one of two modes, chosen by type. Type 0 moves it by dir per second for
 * time seconds and then loops back to the start. If finish is set, it instead runs SendToStart
 * once, which unlocks the credits achievement on the first viewing and loads "Start" three seconds
 * later. Any other type makes the scale pulse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TextureMove : MonoBehaviour {

    public Vector3 dir;

    public int type; // Type 0- para mover la textura 1- para scalar la textura

    private float scale = 3;
    private int scaleDir = 1;

    private Vector3 startPos;

    public float time = 20f;
    private float startTime;

    private Vector3 startScale;

    public bool finish;
    public bool EndBehaviour;

    public GameObject loadingScreen;
    
	// Use this for initialization
	void Start () {

        startPos = transform.position;

        startTime = Time.time;

        startScale = transform.localScale;
    }
	
	// Update is called once per frame
	void Update () {

        if(type == 0)
        {
            if(startTime + time < Time.time)
            {
                if (!finish) // Se reinicia la posicion
                {
                    startTime = Time.time;
                    transform.position = startPos;
                }else
                if (!EndBehaviour) // Se regresa al inicio una sola vez
                {
                    StartCoroutine(SendToStart());
                    // The time check keeps passing on later frames, so this flag is what stops the
                    // coroutine from starting again.
                    EndBehaviour = true;
                }
            }else
            {
                transform.Translate(dir * Time.deltaTime);
            }
        }else
        {
            if (startTime + time < Time.time)
            {
                startTime = Time.time;
                scaleDir *= -1;
            }
            transform.localScale = startScale * scale;
            // The factor changes by 0.5 per second and reverses every time seconds. With time 20,
            // it grows from 3 to about 13, then shrinks back to 3.
            scale += scaleDir * Time.deltaTime / 2;
        }

    }

    private IEnumerator SendToStart()
    {
        if(PlayerPrefs.GetInt("ViewCredits") != 1) // Activar el logro
        {
            PlayerPrefs.SetInt("ViewCredits", 1);
            GameObject.Find("Manager").GetComponent<AchievementMan>().UnlockViewCredits();
        }

        yield return new WaitForSeconds(3);
        loadingScreen.SetActive(true);
        GameObject.Find("Main Camera").GetComponent<SceneManagerGame>().ChangeToScene("Start");
    }
}
