/*
 * Shows the On or Off sprite for the saved volumen_Sonido value, and Change flips that value
 * between 1 and 0 together with the sprite.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SoundOnOff : MonoBehaviour {
    public Sprite On;
    public Sprite Off;
    // Use this for initialization
    void Start () {
        // Only exactly 1 counts as on; a missing key reads as 0, so the first start shows Off.
        if(PlayerPrefs.GetFloat("volumen_Sonido") == 1)
            GetComponent<Image>().sprite = On;
        else
            GetComponent<Image>().sprite = Off;
    }
	
	// Update is called once per frame
	void Update () {
   	}
  
    public void Change()
    {
         if (PlayerPrefs.GetFloat("volumen_Sonido") == 1)
        {
           GetComponent<Image>().sprite = Off;
           PlayerPrefs.SetFloat("volumen_Sonido", 0f);

        } else
        {
           GetComponent<Image>().sprite = On;
           PlayerPrefs.SetFloat("volumen_Sonido", 1f);
         }
           
     
     }

}
