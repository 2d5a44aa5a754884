/*
 * Pauses or resumes the game by setting Time.timeScale to 0 or 1.
 */
using UnityEngine;

public class Pausa : MonoBehaviour
{
    public void PausaOn(bool On)
    {
        if (On)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

}
