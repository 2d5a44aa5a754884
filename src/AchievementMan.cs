/*
 * Turns game events into achievement reports for other scripts, which reach it on GameManager.
 * Each public method forwards one fixed id to the private Unlock, so deciding when an achievement
 * is earned is the caller's job. Cabeza, for one, calls UnlockDinoEaten only once, guarded by
 * PlayerPrefs "DinoEaten".
 */
using UnityEngine;

/// <summary>
/// Signs in to the games service and reports each achievement, by its DinoIDS id, at 100 %.
/// </summary>
public class AchievementMan : MonoBehaviour {

	public void LogIn () {
		// The callback drops the success flag, so a failed sign-in goes unnoticed and is not
		// retried.
		Social.localUser.Authenticate (success => { });
	}

	void Unlock (string id) {
		// Always reports full progress. As with LogIn, the result is ignored.
		Social.ReportProgress (id, 100.0, success => { });
	}

	public void UnlockRecordPoints () { Unlock (DinoIDS.achievement_what_a_beast); }
	public void UnlockAllCannons () { Unlock (DinoIDS.achievement_collection); }
	public void UnlockWinTime () { Unlock (DinoIDS.achievement_clever_girl); }
	public void UnlockPassLvl1 () { Unlock (DinoIDS.achievement_what_a_blast); }
	public void UnlockDinoUnlock () { Unlock (DinoIDS.achievement_explorer); }
	public void Unlock15Dinos () { Unlock (DinoIDS.achievement_exhibition); }
	public void Unlock30Dinos () { Unlock (DinoIDS.achievement_museum); }
	public void UnlockDinoEaten () { Unlock (DinoIDS.achievement_first_indigestion); }
	public void UnlockViewCredits () { Unlock (DinoIDS.achievement_thank_you); }
	public void UnlockPillow () { Unlock (DinoIDS.achievement_pillow_fight); }
	public void UnlockLoser () { Unlock (DinoIDS.achievement_third_times_a_charm); }
	public void UnlockFinish () { Unlock (DinoIDS.achievement_extintion); }
	public void UnlockSaver () { Unlock (DinoIDS.achievement_glutton); }
	public void UnlockPassLvl5 () { Unlock (DinoIDS.achievement_feast); }
	public void UnlockHeavy () { Unlock (DinoIDS.achievement_heavy_artillery); }
	public void UnlockRestartxTimes () { Unlock (DinoIDS.achievement_persistent); }
}
