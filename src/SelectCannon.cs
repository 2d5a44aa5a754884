/*
 * Makes the clicked cannon the only one selected. It hides every active object tagged CheckMark,
 * plays a sound and shows this object's first child as its checkmark.
 */
using UnityEngine;

public class SelectCannon : MonoBehaviour {

    GameObject[] palomas;

    public AudioClip CheckSound;

    public void clickCheckBox(int IDcannon)
    {
        palomas = GameObject.FindGameObjectsWithTag("CheckMark");
        foreach (GameObject paloma in palomas)
        {
            paloma.SetActive(false);
        }
        AudioSource audioSource = GetComponent<AudioSource>();
        audioSource.clip = CheckSound;
        audioSource.Play();
        this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        // Every "Cannon" key from 1 to 21 is cleared first, so exactly one key ends up at 1.
        // IDcannon 4, for example, leaves only "Cannon4" set.
        for (int i = 1; i <= 21; i++)
        {
            string cannonKey = "Cannon" + i;
            PlayerPrefs.SetInt(cannonKey, 0);
        }

        string selectedKey = "Cannon" + IDcannon;
        PlayerPrefs.SetInt(selectedKey, 1);
    }
}
