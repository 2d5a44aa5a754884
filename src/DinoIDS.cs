/// <summary>
/// Holds string constants that identify achievements and one leaderboard, so callers refer to them
/// by member name instead of repeating the literals. There are sixteen achievement constants and
/// one leaderboard constant. Because each is a compile-time const, its value is copied into any
/// assembly that reads it, and changing one means rebuilding those callers. The class is static and
/// keeps no state.
/// </summary>
public static class DinoIDS {

    // Achievement IDs
    public const string achievement_what_a_beast = "YOUR_ACHIEVEMENT_ID_WHAT_A_BEAST";
    public const string achievement_collection = "YOUR_ACHIEVEMENT_ID_COLLECTION";
    public const string achievement_clever_girl = "YOUR_ACHIEVEMENT_ID_CLEVER_GIRL";
    public const string achievement_what_a_blast = "YOUR_ACHIEVEMENT_ID_WHAT_A_BLAST";

    // Leaderboard IDs
    public const string leaderboard_highscore = "YOUR_LEADERBOARD_ID_HIGHSCORE";

    public const string achievement_explorer = "YOUR_ACHIEVEMENT_ID_EXPLORER";

    public const string achievement_first_indigestion = "YOUR_ACHIEVEMENT_ID_FIRST_INDIGESTION";

    public const string achievement_exhibition = "YOUR_ACHIEVEMENT_ID_EXHIBITION";

    public const string achievement_thank_you = "YOUR_ACHIEVEMENT_ID_THANK_YOU";

    public const string achievement_pillow_fight = "YOUR_ACHIEVEMENT_ID_PILLOW_FIGHT";

    public const string achievement_third_times_a_charm = "YOUR_ACHIEVEMENT_ID_THIRD_TIMES_A_CHARM";

    public const string achievement_extintion = "YOUR_ACHIEVEMENT_ID_EXTINTION";

    public const string achievement_glutton = "YOUR_ACHIEVEMENT_ID_GLUTTON";

    public const string achievement_feast = "YOUR_ACHIEVEMENT_ID_FEAST";

    public const string achievement_heavy_artillery = "YOUR_ACHIEVEMENT_ID_HEAVY_ARTILLERY";

    public const string achievement_museum = "YOUR_ACHIEVEMENT_ID_MUSEUM";

    public const string achievement_persistent = "YOUR_ACHIEVEMENT_ID_PERSISTENT";
}
