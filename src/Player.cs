/*
 * Holds only a level number, which PlayerUtils.GetPlayer sets.
 */
using UnityEngine;

public class Player
{
	public int Level;
}
