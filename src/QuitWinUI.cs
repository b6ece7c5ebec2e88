/*
 * Sets the quit dialog's page name for BaseDialog.
 */
using UnityEngine;

public class QuitWinUI : BaseDialog
{
    private void Awake()
    {
        m_DialogName = URecordPage.home_quit_dialog;
    }
}
