/*
 * Shows a press-start panel in the "Start" scene only when a saved PlayerPrefs flag asks for it.
 * ActivateStartMenu sets the flag and Awake clears it, so each set lasts for one scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ActivatePressStartMenu : MonoBehaviour
{

    public GameObject pressStartPanel;
    public GameObject nextPanel;
    // Use this for initialization

    private void Awake()
    {
        if(SceneManager.GetActiveScene().name == "Start")
        {
            // A value of 0 skips straight to nextPanel. GetInt also returns 0 when the key was
            // never saved, so a first run skips the press-start panel.
            if(PlayerPrefs.GetInt("ActivateStartMenu") == 0)
            {
                pressStartPanel.SetActive(false);
                nextPanel.SetActive(true);
            }else
            {
                pressStartPanel.SetActive(true);
            }
            DeactivateStartMenu();
        }
        
    }

    public void ActivateStartMenu()
    {
        PlayerPrefs.SetInt("ActivateStartMenu", 1);
    }

    public void DeactivateStartMenu()
    {
        PlayerPrefs.SetInt("ActivateStartMenu", 0);
    }

}
