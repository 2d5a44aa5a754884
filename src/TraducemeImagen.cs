/*
 * Shows only the object in textos that matches the saved Language index and hides the rest.
 */
using UnityEngine;

public class TraducemeImagen : MonoBehaviour
{
    public GameObject[] textos;


    // Start is called before the first frame update
    void Start()
    {
        for(int i = 0; i < textos.Length; i++)
        {
            textos[i].SetActive(false);
        }

        // A missing key reads as 0; values other than 0, 1 or 2 leave every entry hidden.
        switch (PlayerPrefs.GetInt("Language"))
        {
            case 0:
                textos[0].SetActive(true);
                break;
            case 1:
                textos[1].SetActive(true);
                break;
            case 2:
                textos[2].SetActive(true);
                break;
            default:
                break;
        }
    }
}
