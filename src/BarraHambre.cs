using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
public class BarraHambre : MonoBehaviour {
    public Scrollbar HungryBar;
    public float Hungry = 30;
    public float hitDamage = 5;
    private float nextTime = 0.0f;
    public float tiempo = 0.1f;
    bool GameOver;
    public bool start;
    // Use this for initialization
    void Start () {
        // Hungry runs 0 to 100 and the bar size is its fraction, so 30 shows as 0.3.
        HungryBar.size = Hungry / 100;
        GameOver = false;
    }
	
    public void Comer(float value)
    {
        // Feeding lowers hunger; the bar is not clamped, so values below 0 give a negative size.
        Hungry = Hungry - value;
        HungryBar.size = Hungry / 100;
    }

	// Update is called once per frame
	void Update () {

        // Checked every frame, so game over is triggered repeatedly while hunger stays at or above
        // 100.
        if (Hungry >= 100)
            GameObject.Find("Death").GetComponent<GameOverMouth>().GameOver();
        
        // WaitWin sets GameOver at once, so a win starts it only once.
        if (Hungry <= 0 && !GameOver)
            this.StartCoroutine(WaitWin());
      
	}

    public void DamageDino(float damage)
    {
        // Each hit adds two and a half times the damage, e.g. weight 4 adds 10 hunger.
        Hungry += damage * 2.5f;
        HungryBar.size = Hungry / 100;
    }

    IEnumerator WaitWin()
    {
        GameOver = true;
        GameObject.Find("GameManager").GetComponent<DinoWinLose>().GameWin = true;
        GameObject.Find("GameManager").GetComponent<GameOverCountDown>().start = false;
        yield return new WaitForSeconds(3);
        // The fifth child of Canvas is expected to be the win panel.
        GameObject.Find("Canvas").transform.GetChild(4).gameObject.SetActive(true);
        yield return new WaitForSeconds(3);
        int currentScene = SceneManager.GetActiveScene().buildIndex;
        // Scene 9 loads scene 5 next, so the level scenes cycle back instead of running past 9.
        if (currentScene == 9) //Clase general de dinosaurios
            currentScene = 4;

        // The next scene plays the next level; the win of level 25 ends the game.
        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
        if(PlayerPrefs.GetInt("Level") < 26) //Siguiente nivel
            Application.LoadLevel(currentScene + 1);
        else                                 //Terminó juego
            FinishGame();
    }

    public void FinishGame(){
        // The finish achievement is unlocked only the first time.
        if (PlayerPrefs.GetInt("Finish") != 1)
        {
            PlayerPrefs.SetInt("Finish", 1);
            GameObject.Find("GameManager").GetComponent<AchievementMan>().UnlockFinish();
        }
        // Progress resets so a new run starts from level one with no score.
        PlayerPrefs.SetInt("Level", 1); //Vuelve a nivel uno
        PlayerPrefs.SetFloat("Player_Score", 0);
        PlayerPrefs.SetString("Actual_Level", "GameScene");
        Application.LoadLevel("The_End");
    }
}
