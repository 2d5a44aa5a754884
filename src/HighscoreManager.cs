using UnityEngine;
using UnityEngine.SocialPlatforms;

public class HighscoreManager : MonoBehaviour {

	/// <summary>
	/// Sends the score to the highscore leaderboard, DinoIDS.leaderboard_highscore. The result of
	/// the callback is ignored.
	/// </summary>
	public void UploadHighscore(int score) {
		Social.ReportScore (score, DinoIDS.leaderboard_highscore, Success => {});
	}
}
