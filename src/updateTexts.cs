using UnityEngine;
using UnityEngine.UI;

public class updateTexts : MonoBehaviour {

    public GameObject[] updateTextsArray;
    private traduceme taduceWords;
    public Traductor Trd;

    public void updateWords()
    {
        // Each entry must have both a traduceme and a Text component, and its word is translated
        // again through Trd.
        for(int a = 0;a < updateTextsArray.Length; a++)
        {
            taduceWords = (traduceme)updateTextsArray[a].GetComponent(typeof(traduceme));
            updateTextsArray[a].GetComponent<Text>().text = Trd.Traduce(taduceWords.word);
        }
    }
}
