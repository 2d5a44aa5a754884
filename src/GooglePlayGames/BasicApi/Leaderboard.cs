#if (UNITY_ANDROID || UNITY_IOS || (UNITY_WP8 && !UNITY_EDITOR)) || UNITY_WEBGL

namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardCollection
    {
        Public = 1,
        Social = 2
    }

    /// <summary>
    /// Time spans for leaderboard queries.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Daily time span.
        /// </summary>
        Daily = 1,

        /// <summary>
        /// Weekly time span.
        /// </summary>
        Weekly = 2,

        /// <summary>
        /// All time time span.
        /// </summary>
        AllTime = 3,
    }

    /// <summary>
    /// Possible starting positions for leaderboard queries.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Top scores start.
        /// </summary>
        TopScores = 1,

        /// <summary>
        /// Start with player centered.
        /// </summary>
        PlayerCentered = 2,
    }
}
#endif
