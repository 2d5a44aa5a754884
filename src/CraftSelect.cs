/*
 * On first run, detected by a missing "cannon1" key, sets "cannon1" through "cannon21" to 0, sets
 * the "cannon" key to 1 and zeroes idcraft from index 1 upward.
 */
using UnityEngine;

public class CraftSelect : MonoBehaviour {

    public int[] idcraft = new int[19];

    // Use this for initialization
    void Start () {

        if (!PlayerPrefs.HasKey("cannon1"))
        {
            for (int i = 1; i <= 21; i++)
            {
                string cannonKey = "cannon" + i;
                PlayerPrefs.SetInt(cannonKey, 0);
            }

            PlayerPrefs.SetInt("cannon", 1);

            for (int i = 1; i < idcraft.Length; i++)
            {
                idcraft[i] = 0;
            }
        }
    }

}
