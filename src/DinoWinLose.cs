/*
 * Checks each frame for the end of a level and settles it once. A loss comes when Hungry from
 * BarraHambre reaches 100 or the GameOverCountDown seconds run out; a win comes when Hungry falls
 * to 0. Either outcome sets blockWinLose, hides the stickers, sets the boss flag picked by
 * tipoJefe (2 for a loss, 3 for a win) and sets GameOver. It also plays a clip on "Music" after
 * one second. Loss counts, level passes and achievements go into PlayerPrefs, and AchievementMan
 * is called the first time each is earned.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DinoWinLose : MonoBehaviour {

	private float hambre;
	private int existe;

	/// <summary>
	/// 1 selects Body, 2 selects BodySpino and 3 selects BodyPte; any other value changes no boss.
	/// The value is reset to 0 after use.
	/// </summary>
	public int tipoJefe;

	public bool GameOver;
	public bool GameWin;

	int levelScore;
	/// <summary>
	/// The hunger-loss test is not gated by blockWinLose, so the loss branch can run on every
	/// frame; this flag keeps the bookkeeping to a single pass.
	/// </summary>
	int flag;

	public AudioClip looseClip;
	public AudioClip winClip;
	private bool launchedMusic;

	//1 if we loose or win to block next actions
	public bool blockWinLose;
	//If we made any mistake
	public bool accuracyDinos;


	// Use this for initialization
	void Start () {
		
		existe = 1;
		levelScore = PlayerPrefs.GetInt("Level")*10;
		GameWin = false;
		GameOver = false;
		flag = 0;
		launchedMusic = false;
		blockWinLose = false;
		accuracyDinos = false;

	}

	// Update is called once per frame
	void Update () {

		if (existe == 1) {
			// Once existe is 0 after a win, hambre keeps its last value of 0 or less.
			hambre = GameObject.Find ("GameManager").GetComponent<BarraHambre> ().Hungry;
		}

		//Derrota
		float t = 0f;
		// The loss test runs only when this object has a GameOverCountDown.
		if (gameObject.GetComponent<GameOverCountDown>()) {
			t = gameObject.GetComponent<GameOverCountDown> ().gameOverCountDownSeconds;
			// Running out of time counts only while nothing is blocked, so it cannot overturn a
			// win already taken.
			if (hambre >= 100f || (t <= 0f && !blockWinLose)) {

				//Block next actions
				blockWinLose = true;

				if (GameObject.Find ("Pausa") != null) {
					GameObject.Find ("Pausa").SetActive (false);
				}
				if (!launchedMusic) {
					launchedMusic = true;
					StartCoroutine (LaunchMusic (looseClip));
				}

				if (flag == 0) {

					flag = 1;
					// Example: a third loss in a row brings loseCount to 3 and unlocks Loser; any
					// win resets the count to 0.
					int loseCount = PlayerPrefs.GetInt ("loseCount");
					loseCount = loseCount + 1;
					PlayerPrefs.SetInt ("loseCount", loseCount);
					Debug.Log ("Perdidas " + loseCount);
					if (loseCount >= 3 && PlayerPrefs.GetInt ("Loser") != 1) {
						PlayerPrefs.SetInt ("Loser", 1);
						GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockLoser ();
					}
					if (GameObject.Find ("Cannon Dino Stickers") != null) {
						GameObject.Find ("Cannon Dino Stickers").GetComponent<FadeCannonDinoStickers> ().showStickers = false;
					}
					switch (tipoJefe) {
					case 1:
						GameObject.FindWithTag ("Enemy").GetComponent<Body> ().flag = 2;
						break;
					case 2:
						GameObject.FindWithTag ("Enemy").GetComponent<BodySpino> ().flag = 2;
						break;
					case 3:
						GameObject.FindWithTag ("Enemy").GetComponent<BodyPte> ().flag = 2;
						break;
					default:
						break;
					}
					tipoJefe = 0;
					SetGameOver (true);

				}
			} 
		} 

		//Victoria por comer
		if (hambre <= 0 && !blockWinLose) {

			PlayerPrefs.SetInt ("loseCount", 0);

			//Block next actions
			blockWinLose = true;

			if (!launchedMusic) {
				launchedMusic = true;
				StartCoroutine (LaunchMusic (winClip));
			}

			//REACH MINUTE + 2 SECOND ACHIVEMENT
			PlayerPrefs.SetInt ("loseCount", 0);
			// The win counts for WinTime when 5 or fewer countdown seconds remain. Storing 1 keeps
			// it from unlocking again.
			if (GetComponent<GameOverCountDown> ().gameOverCountDownSeconds <= 5 && PlayerPrefs.GetInt ("WinTime") != 1) {
				PlayerPrefs.SetInt ("WinTime", 1);
				GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockWinTime ();
			}


			// Exactly one of the two counts being nonzero earns the matching achievement: pillow 2
			// with heavy 0 gives Pillow, and both nonzero gives neither.
			int pillow = PlayerPrefs.GetInt ("dinoLight");
			int heavy = PlayerPrefs.GetInt ("dinoHeavy");
			int destroy = PlayerPrefs.GetInt ("Destroy");
			// The scene name picks which pass key is stored. Only "GameScene" and "GameScene 4"
			// also call AchievementMan for the pass, and unlisted scenes skip all of these
			// achievements.
			switch (SceneManager.GetActiveScene().name) {
			case "GameScene":
				if (PlayerPrefs.GetInt ("PassLvl1") != 1) {
					PlayerPrefs.SetInt ("PassLvl1", 1);
					GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockPassLvl1 ();
				}
				//D and D ACHIEVEMENTS
				if (pillow != 0 && heavy == 0 && PlayerPrefs.GetInt ("Pillow") != 1) {
					PlayerPrefs.SetInt ("Pillow", 1);
					GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockPillow ();
				}
				if (pillow == 0 && heavy != 0 && PlayerPrefs.GetInt ("Heavy") != 1) {
					PlayerPrefs.SetInt ("Heavy", 1);
					GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockHeavy ();
				}

				//SAVER
				if (accuracyDinos == false && PlayerPrefs.GetInt ("Saver") != 1) {
					PlayerPrefs.SetInt ("Saver", 1);
					GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockSaver ();
				}
				break;
			case "GameScene 1":

				PlayerPrefs.SetInt ("PassLvl2", 1);
				//D and D ACHIEVEMENTS
				if (pillow != 0 && heavy == 0 && PlayerPrefs.GetInt ("Pillow") != 1) {
					PlayerPrefs.SetInt ("Pillow", 1);
					GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockPillow ();
				}
				if (pillow == 0 && heavy != 0 && PlayerPrefs.GetInt ("Heavy") != 1) {
					PlayerPrefs.SetInt ("Heavy", 1);
					GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockHeavy ();
				}

				//SAVER
				if (accuracyDinos == false && PlayerPrefs.GetInt ("Saver") != 1) {
					PlayerPrefs.SetInt ("Saver", 1);
					GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockSaver ();
				}
				break;
			case "GameScene 2":

				PlayerPrefs.SetInt ("PassLvl3", 1);
				//D and D ACHIEVEMENTS
				if (pillow != 0 && heavy == 0 && PlayerPrefs.GetInt ("Pillow") != 1) {
					PlayerPrefs.SetInt ("Pillow", 1);
					GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockPillow ();
				}
				if (pillow == 0 && heavy != 0 && PlayerPrefs.GetInt ("Heavy") != 1) {
					PlayerPrefs.SetInt ("Heavy", 1);
					GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockHeavy ();
				}

				//SAVER
				if (accuracyDinos == false && PlayerPrefs.GetInt ("Saver") != 1) {
					PlayerPrefs.SetInt ("Saver", 1);
					GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockSaver ();
				}
				break;
			case "GameScene 3":
				PlayerPrefs.SetInt ("PassLvl4", 1);
				//D and D ACHIEVEMENTS
				if (pillow != 0 && heavy == 0) {
					PlayerPrefs.SetInt ("Pillow4", 1);

				}
				if (pillow == 0 && heavy != 0 && PlayerPrefs.GetInt ("Heavy") != 1) {
					PlayerPrefs.SetInt ("Heavy", 1);
					GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockHeavy ();
				}

				//SAVER
				if (accuracyDinos == false && PlayerPrefs.GetInt ("Saver") != 1) {
					PlayerPrefs.SetInt ("Saver", 1);
					GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockSaver ();
				}
				break;
			case "GameScene 4":
				if (PlayerPrefs.GetInt ("PassLvl5") != 1) {
					PlayerPrefs.SetInt ("PassLvl5", 1);
					GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockPassLvl5 ();
				}
				//D and D ACHIEVEMENTS
				if (pillow != 0 && heavy == 0 && PlayerPrefs.GetInt ("Pillow") != 1) {
					PlayerPrefs.SetInt ("Pillow", 1);
					GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockPillow ();
				}
				if (pillow == 0 && heavy != 0 && PlayerPrefs.GetInt ("Heavy") != 1) {
					PlayerPrefs.SetInt ("Heavy", 1);
					GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockHeavy ();
				}

				//SAVER
				if (accuracyDinos == false && PlayerPrefs.GetInt ("Saver") != 1) {
					PlayerPrefs.SetInt ("Saver", 1);
					GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockSaver ();
				}
				int levelCount = PlayerPrefs.GetInt ("Level");
				// AllLevels is set only when the stored Level is exactly 25.
				if (levelCount == 25) {
					PlayerPrefs.SetInt ("AllLevels", 1);
				}

				break;
			default:
				break;

			}

			if (GameObject.Find ("Cannon Dino Stickers") != null) {
				GameObject.Find ("Cannon Dino Stickers").GetComponent<FadeCannonDinoStickers> ().showStickers = false;
			}
			// Stops Update from reading Hungry from BarraHambre again.
			existe = 0;
			switch(tipoJefe){
			case 1:
				GameObject.FindWithTag ("Enemy").GetComponent<Body>().flag = 3;
				tipoJefe = 0;
				break;
			case 2:
				GameObject.FindWithTag ("Enemy").GetComponent<BodySpino>().flag = 3;
				tipoJefe = 0;
				break;
			case 3:
				GameObject.FindWithTag ("Enemy").GetComponent<BodyPte>().flag = 3;
				tipoJefe = 0;
				break;
			default:
				break;
			}
			SetGameOver (true);
		} 

	}

	public void SetGameOver(bool f) {
		GameOver = f;
	}

	/// <summary>
	/// After one second it replaces the music clip and turns looping off, so the result clip plays
	/// once.
	/// </summary>
	IEnumerator LaunchMusic(AudioClip clip) {
		yield return new WaitForSeconds (1f);
		GameObject.Find ("Music").GetComponent<AudioSource>().loop = false;
		GameObject.Find ("Music").GetComponent<AudioSource> ().clip = clip;
		GameObject.Find ("Music").GetComponent<AudioSource>().Play ();
	}

}
