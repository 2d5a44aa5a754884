/*
 * Shows the first child as a checkmark when "Cannon1" is saved as 1.
 */
using UnityEngine;

public class check1 : MonoBehaviour {
    void Start () {
        int selected = PlayerPrefs.GetInt("Cannon1");

        if (selected == 1)
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }
    }
}
