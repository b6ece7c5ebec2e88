using UnityEngine;

/// <summary>
/// Base of the game's scene scripts.
/// </summary>
public class MoBase : MonoBehaviour
{
}
