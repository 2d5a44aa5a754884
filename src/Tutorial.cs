/*
 * Moves the tutorial through its stages. It relies on a DinoWinLose component on the same object,
 * whose game-over state it toggles around each stage. AddCount acts on the second shot. FinishAim
 * hides the target and, one second later, destroys the object named Cannon and shows Panel3.
 * FinishTuto shows Panel4, and TutorialComplete saves the completion flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial : MonoBehaviour {

    public GameObject manitaShoot;
    public GameObject manita;
    public GameObject Panel4;
    public GameObject Panel3;
    public GameObject Punteria;

    public int count; // Contarr los disparos

    public void AddCount()
    {
        count++;
        // Only the second call triggers this; later calls do nothing.
        if(count == 2)
        {
            GetComponent<DinoWinLose>().SetGameOver(true);
            StartCoroutine(Wait());
        }
    }

    public void FinishAim()
    {
        Punteria.SetActive(false);
        StartCoroutine(WaitDestroyCannon());
        GetComponent<DinoWinLose>().SetGameOver(true);
    }

    public void FinishTuto()
    {
        manita.SetActive(false);
        Panel4.SetActive(true);
        GetComponent<DinoWinLose>().SetGameOver(false);
    }

    public void TutorialComplete()
    {
        PlayerPrefs.SetInt("Tutorial",1);
    }

    IEnumerator Wait()
    {
        manitaShoot.SetActive(false);
        yield return new WaitForSeconds(1);
        GetComponent<DinoWinLose>().SetGameOver(false);
        manitaShoot.SetActive(false);
    }

    IEnumerator WaitDestroyCannon()
    {
        yield return new WaitForSeconds(1);
        GameObject.Find("Cannon").GetComponent<CannonScript>().life = 0;
        GameObject.Find("Cannon").GetComponent<CannonScript>().DestroyCannon();
        Panel3.SetActive(true);
        manita.SetActive(true);
    }
}
