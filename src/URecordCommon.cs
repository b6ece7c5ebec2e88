using System.Collections;
using UnityEngine;

/// <summary>
/// Analytics records, one a call, written to the log: their kind and each argument by name.
/// </summary>
public class URecordCommon
{
	public static IEnumerator URecordAppEvent (string appEvent)
	{
		Debug.Log ("record app_event event=" + appEvent);
		yield break;
	}

	public static IEnumerator URecordClick (string page, string area, string button, string source, string value)
	{
		Debug.Log ("record click page=" + page + " area=" + area + " button=" + button + " source=" + source + " value=" + value);
		yield break;
	}

	public static IEnumerator URecordPageShow (string page, string source, string value)
	{
		Debug.Log ("record page_show page=" + page + " source=" + source + " value=" + value);
		yield break;
	}
}
