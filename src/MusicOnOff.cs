/*
 * Shows and toggles the stored music setting on a UI Image by swapping between the On and Off
 * sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicOnOff : MonoBehaviour
{
    public Sprite On;
    public Sprite Off;

    private void Start()
    {
        // Only a stored value of exactly 1 shows On; a missing key reads as 0, so the button
        // starts Off.
        if(PlayerPrefs.GetFloat("volumen_Musica") == 1)
        {
            GetComponent<Image>().sprite = On;
        }
        else
        {
            GetComponent<Image>().sprite = Off;
        }
    }

    private void Update()
    {

    }

    public void Change()
    {
        if (PlayerPrefs.GetFloat("volumen_Musica") == 1)
        {
            GetComponent<Image>().sprite = Off;
            PlayerPrefs.SetFloat("volumen_Musica", 0);
        }
        else
        {
            GetComponent<Image>().sprite = On;
            PlayerPrefs.SetFloat("volumen_Musica", 1);
        }
    }
}
