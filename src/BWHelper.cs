using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Component whose Start and Update hold no logic of their own.
/// </summary>
public class BWHelper : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
