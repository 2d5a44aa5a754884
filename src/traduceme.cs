/*
 * Fills this object's Text with what Trd.Traduce returns for word. This happens on Start when word
 * is non-empty, and again on UpdateWord. UpdateThisWord passes any string through the same call.
 */
using UnityEngine;
using UnityEngine.UI;

public class traduceme : MonoBehaviour {
    public string word;
    public Traductor Trd;

    // Use this for initialization
    void Start () {
        if (word != string.Empty)
        {
            GetComponent<Text>().text = Trd.Traduce(word);
        }
    }
	
    public void UpdateWord()
    {
        GetComponent<Text>().text = Trd.Traduce(word);
    }

    public string UpdateThisWord(string w)
    {
        return Trd.Traduce(w);
    }

}
