/*
 * Loads scenes by name and resets saved progress. StartGame resumes the scene stored in
 * Actual_Level, while Restart and RestartFromTutorial clear the score and level before loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneManagerGame : MonoBehaviour
{
    public bool DeleteAll;
    /// <summary>
    /// While DeleteAll is ticked, every saved PlayerPrefs key is wiped on each frame.
    /// </summary>
    private void Update()
    {
        if (DeleteAll)
        {
            
            PlayerPrefs.DeleteAll();
        }
    }
    public void ChangeToScene(string name)
    {
        Application.LoadLevel(name);
    }

   

    public void StartGame()
    {
        if (PlayerPrefs.HasKey("Actual_Level"))
        {
            Application.LoadLevel(PlayerPrefs.GetString("Actual_Level"));
        }
        else
        {
            Application.LoadLevel("Tutorial1");
        }
    }

    public void Restart()
    {
        // Hago Logro
        if (PlayerPrefs.GetInt("RestartxTimes") == 10)
        {
            
            // The counter stops at 10. Starting from 0, restarts one to ten raise it, and the
            // eleventh and every later restart calls UnlockRestartxTimes without raising it
            // further.
            PlayerPrefs.SetInt("RestartxTimes", 10);
            GameObject.Find("Manager").GetComponent<AchievementMan>().UnlockRestartxTimes();
        }
        else
        {
            PlayerPrefs.SetInt("RestartxTimes", PlayerPrefs.GetInt("RestartxTimes") + 1);
        }
        
        PlayerPrefs.SetFloat("Player_Score", 0);
        PlayerPrefs.SetString("Actual_Level", "GameScene");
        PlayerPrefs.SetInt("Level", 1);
        Application.LoadLevel("GameScene");
    }

    public void RestartFromTutorial()
    {
        PlayerPrefs.SetFloat("Player_Score", 0);
        PlayerPrefs.SetString("Actual_Level", "Tutorial1");
        PlayerPrefs.SetInt("Level", 1);
        Application.LoadLevel("Tutorial1");
    }
}
