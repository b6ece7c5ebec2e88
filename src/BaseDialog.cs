using UnityEngine;

/// <summary>
/// Base of the dialogs: each time one opens, a page show of m_DialogName is recorded.
/// </summary>
public class BaseDialog : MonoBehaviour
{
	protected string m_DialogName;

	void OnEnable ()
	{
		StartCoroutine (URecordCommon.URecordPageShow (m_DialogName, "source_click_icon", "enable"));
	}
}
