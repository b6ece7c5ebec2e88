/*
 * Wraps a level number in a new Player on each call.
 */
using UnityEngine;

public class PlayerUtils
{
	public Player GetPlayer (int level)
	{
		Player player = new Player ();
		player.Level = level;
		return player;
	}
}
