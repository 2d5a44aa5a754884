using UnityEngine;
using UnityEngine.SocialPlatforms;

public class HighscoreManager : MonoBehaviour {

	/// <summary>
	/// Sends the score to the leaderboard id shown. The result of the callback is ignored.
	/// </summary>
	public void UploadHighscore(int score) {
		Social.ReportScore (score, "YOUR_LEADERBOARD_ID", Success => {});
	}
}
