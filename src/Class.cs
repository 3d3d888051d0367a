/*
 * Re-exports the achievement and leaderboard ID constants of GPGSIds under a second static class,
 * so each constant here equals its GPGSIds counterpart. Because they are const, callers get the
 * values copied in at compile time and must be rebuilt after an ID changes.
 */
using GooglePlayGames.BasicApi;

public static class Class {
	
	public const string achievement_pissed_has_been_unlocked = GPGSIds.achievement_pissed_has_been_unlocked;

    public const string achievement_yey_zo_is_unlocked = GPGSIds.achievement_yey_zo_is_unlocked;

    /// <summary>
    /// The only leaderboard ID here; the other eight constants are achievement IDs.
    /// </summary>
    public const string leaderboard_high_score = GPGSIds.leaderboard_high_score;

    public const string achievement_unlocked_new_character_kalu = GPGSIds.achievement_unlocked_new_character_kalu;

    public const string achievement_youve_unlocked_saru = GPGSIds.achievement_youve_unlocked_saru;

    public const string achievement_first_level_crossed = GPGSIds.achievement_first_level_crossed;

    public const string achievement_unlocked_new_character_poopy = GPGSIds.achievement_unlocked_new_character_poopy;

	public const string achievement_new_character_unlocked_nyan = GPGSIds.achievement_new_character_unlocked_nyan;

    public const string achievement_pandu_has_been_unlocked = GPGSIds.achievement_pandu_has_been_unlocked;

	
}
