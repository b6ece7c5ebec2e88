using UnityEngine;

/// <summary>
/// Names of the app events that are recorded.
/// </summary>
public class UAppEvent
{
	public static readonly string ACTIVE = "ACTIVE";
	public static readonly string DAILY_CHECKIN = "DAILY_CHECKIN";
	public static readonly string FB_SHARE_SUCCESS = "FB_SHARE_SUCCESS";
	public static readonly string FB_SHARE_CANCELLED = "FB_SHARE_CANCELLED";
	public static readonly string FB_SHARE_FAILED = "FB_SHARE_FAILED";
}
