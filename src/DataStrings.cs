/*
 * Names of PlayerPrefs keys shared across the game. Any two scripts that use the same name read
 * and write one stored value.
 */
using UnityEngine;

/// <summary>
/// PlayerPrefs keys.
/// </summary>
public class DataStrings
{
	/// <summary>
	/// PuzzleManager.AddCoins counts a missing value as 200, so a first payout of 100 stores 300.
	/// </summary>
	public static readonly string KEY_COINS_COUNT = "coins_count";
	public static readonly string KEY_FIRST_TIME = "first_time";
	public static readonly string KEY_CURRENT_REACHED_LEVEL = "current_reached_level";
	public static readonly string KEY_DAILY_BONUS_DAY_COUNT = "daily_bonus_day_count";
	public static readonly string SESSION_LEVEL_COUNT = "session_level_count";
	public static readonly string KEY_BONUS_WORDS = "bonus_words";
	public static readonly string KEY_BONUS_COUNT = "bonus_count";
	public static readonly string KEY_BONUS_LEVEL = "bonus_level";
	public static readonly string KEY_FOUND_BONUS_LIST = "found_bonus_list";
	public static readonly string KEY_GET_NEW_COMING_GIFT = "get_new_coming_gift";
}
