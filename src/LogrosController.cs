/*
 * Seeds achievement and progress counters in PlayerPrefs with zero when they are absent, then
 * reads a set of these keys back every four seconds. Start does the seeding once. Update starts
 * the Wait coroutine only while band is 0, and Wait calls Imprimir and then clears band, so at
 * most one read cycle is pending at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LogrosController : MonoBehaviour
{
    /// <summary>
    /// 0 means no Wait coroutine is pending; 1 means one is running, which stops Update from
    /// starting another.
    /// </summary>
    int band;

    int dato;
    // Start is called before the first frame update
    void Start()
    {
        if (!PlayerPrefs.HasKey("Loser"))
        {
            PlayerPrefs.SetInt("Loser", 0);
        }
        if (!PlayerPrefs.HasKey("Finish"))
        {
            PlayerPrefs.SetInt("Finish", 0);
        }
        if (!PlayerPrefs.HasKey("RecordPoints"))
        {
            PlayerPrefs.SetInt("RecordPoints", 0);
        }
        PlayerPrefs.SetInt("     PassLvl1", 1);
        // The numbered groups are seeded as a block keyed on their first member: if PassLvl1
        // already exists, PassLvl2 to PassLvl5 are left as they are, even if they are missing.
        if (!PlayerPrefs.HasKey("PassLvl1"))
        {
            for (int i = 1; i <= 5; i++)
            {
                string key = "PassLvl" + i ;
                PlayerPrefs.SetInt(key, 0);
            }
        }
        if (!PlayerPrefs.HasKey("ViewCredits"))
        {
            PlayerPrefs.SetInt("ViewCredits", 0);
        }
        if (!PlayerPrefs.HasKey("DinoEaten"))
        {
            PlayerPrefs.SetInt("DinoEaten", 0);
        }
        if (!PlayerPrefs.HasKey("DinoUnlock"))
        {
            PlayerPrefs.SetInt("DinoUnlock", 0);
        }
        if (!PlayerPrefs.HasKey("WinTime"))
        {
            PlayerPrefs.SetInt("WinTime", 0);
        }
        if (!PlayerPrefs.HasKey("Pillow1"))
        {
            for (int i = 1; i <= 5; i++)
            {
                string key = "Pillow" + i;
                PlayerPrefs.SetInt(key, 0);
            }
        }
        if (!PlayerPrefs.HasKey("Heavy1"))
        {
            for (int i = 1; i <= 5; i++)
            {
                string key = "Heavy" + i;
                PlayerPrefs.SetInt(key, 0);
            }
        }
        if (!PlayerPrefs.HasKey("Saver1"))
        {
            for (int i = 1; i <= 5; i++)
            {
                string key = "Saver" + i;
                PlayerPrefs.SetInt(key, 0);
            }
        }
        if (!PlayerPrefs.HasKey("AllLevels"))
        {
            PlayerPrefs.SetInt("AllLevels", 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Setting band before starting the coroutine is what keeps a new Wait from being started
        // on every frame during the four seconds.
        if (band == 0)
        {
            band = 1;
            StartCoroutine(Wait());
        }
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(4f);
        Imprimir();
        band = 0;
    }

    void Imprimir()
    {
        // Each read overwrites dato, so when the method ends only the value of AllLevels is kept.
        // Keys that Start never seeds, such as AllCannos or RestartxTimes, read as 0 while they
        // are absent.
        dato = PlayerPrefs.GetInt("DinoEaten");
        dato = PlayerPrefs.GetInt("DinoUnlock");
        for (int i = 1; i <= 5; i++)
        {
            string key = "PassLvl" + i;
            dato = PlayerPrefs.GetInt(key);
        }
        dato = PlayerPrefs.GetInt("AllCannos");
        dato = PlayerPrefs.GetInt("ViewCredits");
        dato = PlayerPrefs.GetInt("Unlock30Dinos");
        dato = PlayerPrefs.GetInt("Unlock15Dinos");
        dato = PlayerPrefs.GetInt("RestartxTimes");
        dato = PlayerPrefs.GetInt("WinTime");
        dato = PlayerPrefs.GetInt("Finish");
        dato = PlayerPrefs.GetInt("Loser");
        dato = PlayerPrefs.GetInt("RecordPoints");
        dato = PlayerPrefs.GetInt("Saver");
        dato = PlayerPrefs.GetInt("Heavy");
        dato = PlayerPrefs.GetInt("Pillow");
        dato = PlayerPrefs.GetInt("AllLevels");
    }
}
