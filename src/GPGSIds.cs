/// <summary>
/// Holds the string IDs for eight achievements and one leaderboard as compile-time constants. Class
/// copies each one, so a value edited here changes both names, but code compiled against either
/// class keeps the old value until rebuilt.
/// </summary>
public static class GPGSIds
{
    public const string achievement_pissed_has_been_unlocked = "ACHIEVEMENT_ID_PLACEHOLDER_1";

    public const string achievement_yey_zo_is_unlocked = "ACHIEVEMENT_ID_PLACEHOLDER_2";

    public const string leaderboard_high_score = "LEADERBOARD_ID_PLACEHOLDER";

    public const string achievement_unlocked_new_character_kalu = "ACHIEVEMENT_ID_PLACEHOLDER_3";

    public const string achievement_youve_unlocked_saru = "ACHIEVEMENT_ID_PLACEHOLDER_4";

    public const string achievement_first_level_crossed = "ACHIEVEMENT_ID_PLACEHOLDER_5";

    public const string achievement_unlocked_new_character_poopy = "ACHIEVEMENT_ID_PLACEHOLDER_6";

    public const string achievement_new_character_unlocked_nyan = "ACHIEVEMENT_ID_PLACEHOLDER_7";

    public const string achievement_pandu_has_been_unlocked = "ACHIEVEMENT_ID_PLACEHOLDER_8";
}
