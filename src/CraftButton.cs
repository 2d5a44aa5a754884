/*
 * Runs one slot of a cannon crafting list and keeps its progress in PlayerPrefs. Start restores
 * the crafted look when the slot's "craft" flag is 1. craftCannon reads up to three "Item[n]"
 * counts. When every requirement is met, it plays a sound, marks the slot crafted, swaps the child
 * visuals and deducts the costs. CraftProcces does the same marking and visuals without checking
 * or deducting anything. Both call CountCannons, which unlocks a one-time achievement once every
 * craft flag is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class CraftButton : MonoBehaviour {

    public GameObject ListaCraft;

    public AudioClip crafSound;

    public int IDCraft;

    public string IDPurchase;

    public int idreq1;
    public int idreq2;
    public int idreq3;

    public int reqItem1;
    public int reqItem2;
    public int reqItem3;

    private int numItem1;
    private int numItem2;
    private int numItem3;

    private string key;

    // Use this for initialization
    void Start () {
        string craftKey = "craft" + IDCraft;
        int crafted = PlayerPrefs.GetInt(craftKey);
        if (crafted == 1)
        {
            // Children are reached by index, so the slot prefab's child order must stay fixed.
            // Child 3 is the crafted state; children 2, 4 and 5 are hidden.
            gameObject.transform.GetChild(5).gameObject.SetActive(false);
            gameObject.transform.GetChild(2).gameObject.SetActive(false);
            gameObject.transform.GetChild(3).gameObject.SetActive(true);
            gameObject.transform.GetChild(4).gameObject.SetActive(false);

            // Cannon keys are one ahead of craft IDs. For example, IDCraft 3 reads "Cannon4".
            int cannonNumber = IDCraft + 1;
            string cannonKey = "Cannon" + cannonNumber;
            int selected = PlayerPrefs.GetInt(cannonKey);
            if (selected == 1)
            {
                gameObject.transform.GetChild(3).gameObject.transform.GetChild(0).gameObject.SetActive(true);
            }
            gameObject.transform.GetChild(1).gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
    }

    public void craftCannon()
    {
        key = "Item[" + idreq1 + "]";
        numItem1 = PlayerPrefs.GetInt(key);
        // An idreq of -1 marks an unused requirement. Its count is forced to 0, so it passes only
        // when the matching reqItem is 0 or less.
        if (idreq2 != -1)
        {
            key = "Item[" + idreq2 + "]";
            numItem2 = PlayerPrefs.GetInt(key);
        }
        else
        {
            numItem2 = 0;
        }
        if (idreq3 != -1)
        {
            key = "Item[" + idreq3 + "]";
            numItem3 = PlayerPrefs.GetInt(key);
        }
        else
        {
            numItem3 = 0;
        }

        // Example: reqItem1 is 5, the player owns 7, and slot 2 is unused (idreq2 -1, reqItem2 0).
        // The check passes and 2 is saved below. If the check fails, nothing happens: no sound and
        // no change.
        if (numItem1 >= reqItem1 && numItem2 >= reqItem2 && numItem3 >= reqItem3)
        {
            AudioSource audioSource = GetComponent<AudioSource>();
            audioSource.clip = crafSound;
            audioSource.Play();

            string craftKey = "craft" + IDCraft;
            // The flag must be set before CountCannons runs. The scan reads this slot's key too,
            // so the last cannon crafted is counted.
            PlayerPrefs.SetInt(craftKey, 1);
            this.gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            this.gameObject.transform.GetChild(1).gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);

            // El de los cañones va aqui
            CountCannons();

            gameObject.transform.GetChild(2).gameObject.SetActive(false);
            gameObject.transform.GetChild(3).gameObject.SetActive(true);
            gameObject.transform.GetChild(4).gameObject.SetActive(false);
            gameObject.transform.GetChild(5).gameObject.SetActive(false);

            string cannonKey = "cannon" + IDCraft;
            PlayerPrefs.SetInt(cannonKey, 1);

            numItem1 = numItem1 - reqItem1;
            key = "Item[" + idreq1 + "]";
            PlayerPrefs.SetInt(key, numItem1);

            // The deduction mirrors the read, so an unused slot (-1) writes no "Item[-1]" key.
            if (idreq2 != -1)
            {
                numItem2 = numItem2 - reqItem2;
                key = "Item[" + idreq2 + "]";
                PlayerPrefs.SetInt(key, numItem2);
            }
            if (idreq3 != -1)
            {
                numItem3 = numItem3 - reqItem3;
                key = "Item[" + idreq3 + "]";
                PlayerPrefs.SetInt(key, numItem3);
            }
        }
    }

    public void CountCannons()
    {
        int missing = 0;
        // Scans craft1 through craft20. Any flag that is 0 or was never saved leaves missing at 1
        // and logs once for each missing entry.
        for (int i = 1; i <= 20; i++)
        {
            string craftKey = "craft" + i;
            int crafted = PlayerPrefs.GetInt(craftKey);
            if (crafted == 0)
            {
                missing = 1;
                Debug.Log("Lista no completa");
            }
        }

        if (missing == 0) // Desbloquear logro
        {
            Debug.Log("Tienes todos los cañones, logro desbloqueado");
            // The AllCannos flag makes the unlock happen once. The call needs an object named
            // "Manager" that has an AchievementMan component in the scene.
            if (PlayerPrefs.GetInt("AllCannos") != 1) // Si ya se desbloqueo no se necesita volver a hacerlo
            {
                PlayerPrefs.SetInt("AllCannos", 1);
                GameObject.Find("Manager").GetComponent<AchievementMan>().UnlockAllCannons();
            }
        }
    }

    /// <summary>
    /// Same sound, flags and visuals as a successful craftCannon, but nothing is checked or
    /// deducted.
    /// </summary>
    public void CraftProcces()
    {
        AudioSource audioSource = GetComponent<AudioSource>();
        audioSource.clip = crafSound;
        audioSource.Play();

        string craftKey = "craft" + IDCraft;
        PlayerPrefs.SetInt(craftKey, 1);
        this.gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        this.gameObject.transform.GetChild(1).gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);

        // El de los cañones va aqui
        CountCannons();

        gameObject.transform.GetChild(2).gameObject.SetActive(false);
        gameObject.transform.GetChild(3).gameObject.SetActive(true);
        gameObject.transform.GetChild(4).gameObject.SetActive(false);
        gameObject.transform.GetChild(5).gameObject.SetActive(false);

        string cannonKey = "cannon" + IDCraft;
        PlayerPrefs.SetInt(cannonKey, 1);
    }
}
