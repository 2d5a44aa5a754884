/*
 * On scene load, re-uploads the stored highscore, gives the two volume settings a default of 1
 * when they were never saved, and replays into AchievementMan each achievement whose PlayerPrefs
 * flag shows it was earned. Flags count as set only when equal to 1; the restart count instead
 * needs at least 3.
 */
using UnityEngine;
 
public class VerifyAchievements : MonoBehaviour
{
	// Use this for initialization
	void Awake ()
	{
		// A missing Player_Highscore key reads as 0 through GetInt, so a fresh install uploads 0.
		GameObject.Find ("GameManager").GetComponent<HighscoreManager> ().UploadHighscore (PlayerPrefs.GetInt ("Player_Highscore"));
		// HasKey separates a never-saved volume from one the player set to 0, which GetFloat would
		// read alike.
		if (!PlayerPrefs.HasKey ("volumen_Musica")) {
			PlayerPrefs.SetFloat ("volumen_Musica", 1f);
		}
		if (!PlayerPrefs.HasKey ("volumen_Sonido")) {
			PlayerPrefs.SetFloat ("volumen_Sonido", 1f);
		}
		// Keys never written read as 0, so achievements not yet earned are skipped.
		if (PlayerPrefs.GetInt ("DinoEaten") == 1) {
			GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockDinoEaten ();
		}
		if (PlayerPrefs.GetInt ("DinoUnlock") == 1) {
			GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockDinoUnlock ();
		}
		if (PlayerPrefs.GetInt ("PassLvl1") == 1) {
			GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockPassLvl1 ();
		}
		if (PlayerPrefs.GetInt ("PassLvl5") == 1) {
			GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockPassLvl5 ();
		}
		if (PlayerPrefs.GetInt ("AllCannos") == 1) {
			GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockAllCannons ();
		}
		if (PlayerPrefs.GetInt ("ViewCredits") == 1) {
			GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockViewCredits ();
		}
		if (PlayerPrefs.GetInt ("Unlock30Dinos") == 1) {
			GameObject.Find ("GameManager").GetComponent<AchievementMan> ().Unlock30Dinos ();
		}
		if (PlayerPrefs.GetInt ("Unlock15Dinos") == 1) {
			GameObject.Find ("GameManager").GetComponent<AchievementMan> ().Unlock15Dinos ();
		}
		// A counter, not a flag: any value of 3 or more unlocks it, so every later load repeats
		// the unlock call.
		if (PlayerPrefs.GetInt ("RestartxTimes") >= 3) {
			GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockRestartxTimes ();
		}
		if (PlayerPrefs.GetInt ("WinTime") == 1) {
			GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockWinTime ();
		}
		if (PlayerPrefs.GetInt ("Finish") == 1) {
			GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockFinish ();
		}
		if (PlayerPrefs.GetInt ("Loser") == 1) {
			GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockLoser ();
		}
		if (PlayerPrefs.GetInt ("RecordPoints") == 1) {
			GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockRecordPoints ();
		}
		if (PlayerPrefs.GetInt ("Saver") == 1) {
			GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockSaver ();
		}
		if (PlayerPrefs.GetInt ("Heavy") == 1) {
			GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockHeavy ();
		}
		if (PlayerPrefs.GetInt ("Pillow") == 1) {
			GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockPillow ();
		}
		if (PlayerPrefs.GetInt ("AllLevels") == 1) {
			GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockPassLvl5 ();
		}
	}
}
