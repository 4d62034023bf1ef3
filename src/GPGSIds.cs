/// <summary>
/// Holds two leaderboard identifier strings as constants, one for hard mode.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_ranking_hard_mode = "LEADERBOARD_ID_HARD_MODE_PLACEHOLDER";
    public const string leaderboard_ranking = "LEADERBOARD_ID_PLACEHOLDER";
}
