/*
 * Page names that analytics records carry as their page field, as in the logged
 * page=home_quit_dialog a test looks for. They are lower case with underscores, and records repeat
 * them exactly as written.
 */
using UnityEngine;

/// <summary>
/// Names of the pages that records name.
/// </summary>
public class URecordPage
{
	public static readonly string loading = "loading";
	public static readonly string home = "home";
	public static readonly string home_daily_reward_dialog = "home_daily_reward_dialog";
	public static readonly string home_quit_dialog = "home_quit_dialog";
	public static readonly string play = "play";
	public static readonly string play_reward_fb_share_dialog = "play_reward_fb_share_dialog";
	public static readonly string play_level_clear_dialog = "play_level_clear_dialog";
}
