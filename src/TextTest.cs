/*
 * Reveals a UI Text word by word, appending one every speedWord seconds after Start empties it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextTest : MonoBehaviour
{
    public float speedWord;

    private string[] words;


    // Start is called before the first frame update
    void Start()
    {
        string tmp = GetComponent<Text>().text;
        GetComponent<Text>().text = string.Empty;
        words = tmp.Split(' ');

        StartCoroutine(Write());
    }

    IEnumerator Write()
    {
        foreach (string word in words)
        {
            yield return new WaitForSeconds(speedWord);
            // Each word gets a leading space, so "a b" shows as " a" and then " a b".
            GetComponent<Text>().text += " " + word;
        }
    }
}
