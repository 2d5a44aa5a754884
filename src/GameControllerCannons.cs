/*
 * Seeds PlayerPrefs on first run. If "Cannon1" is absent, "Cannon1" through "Cannon21" are set to
 * 0 and then "Cannon1" to 1, the only cannon selected. Separately, if "craft1" is absent, "craft1"
 * through "craft20" are set to 0.
 */
using UnityEngine;

public class GameControllerCannons : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (!PlayerPrefs.HasKey("Cannon1"))
        {
            for (int i = 1; i <= 21; i++) {
                string cannonKey = "Cannon" + i;
                PlayerPrefs.SetInt(cannonKey, 0);
            }
            PlayerPrefs.SetInt("Cannon1", 1); // El único activado deberia de ser el número 1
        }
        if (!PlayerPrefs.HasKey("craft1"))
        {
            for (int i = 1; i <= 20; i++)
            {
                string craftKey = "craft" + i;
                PlayerPrefs.SetInt(craftKey, 0);
            }
        }

    }
}
