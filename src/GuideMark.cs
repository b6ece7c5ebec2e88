/*
 * Holds the integer codes for guide states, from 0 for no guide to 3.
 */
using UnityEngine;

public class GuideMark
{
	public static readonly int GUIDE_NO_GUIDE = 0;
	public static readonly int GUIDE_SWIPE_MESSAGE = 1;
	public static readonly int GUIDE_SHUFFLE_HINT_MESSAGE = 2;
	public static readonly int GUIDE_COMPLETE_MESSAGE = 3;
}
