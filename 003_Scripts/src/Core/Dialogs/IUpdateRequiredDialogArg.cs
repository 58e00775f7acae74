/*
 * Defines the one action, UpdateClicked, for a dialog that demands an update.
 */
using UnityEngine;
using Debug = com.VelteRel.Debug.DebugManager;


namespace com.VelteRel.Dialogs
{
    public interface IUpdateRequiredDialogArg
    {
        void UpdateClicked();
    }
}
