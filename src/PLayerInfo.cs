using UnityEngine;

/// <summary>
/// The play mode and the player that PlayScene opens with.
/// </summary>
public class PLayerInfo
{
	public static int MODE;
	public static Player MapPlayer;
}
