/*
 * Refreshes many texts at once. For each object, it reads the word stored in its traduceme
 * component and writes Trd.Traduce of that word into its Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class updateTexts : MonoBehaviour {

    public GameObject[] updateTextsArray;
    private traduceme traduceWords;
    public Traductor Trd;

    public void updateWords()
    {
        for(int a = 0;a < updateTextsArray.Length; a++)
        {
            traduceWords = (traduceme)updateTextsArray[a].GetComponent(typeof(traduceme));
            updateTextsArray[a].GetComponent<Text>().text = Trd.Traduce(traduceWords.word);
        }
    }
}
