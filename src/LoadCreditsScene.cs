/*
 * Loads the Credits scene by name after a seven-second wait that is started from Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadCreditsScene : MonoBehaviour
{
    private void Update()
    {
        StartCoroutine(LoadCredits());
    }

    IEnumerator LoadCredits()
    {
        yield return new WaitForSeconds(7);
        Application.LoadLevel("Credits");
    }
}
