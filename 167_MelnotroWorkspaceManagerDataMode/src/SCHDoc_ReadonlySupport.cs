/*
 * Reports a schematic document as read-only when its path is referenced as a device sheet and
 * device sheet editing is not allowed; setting the state throws.
 */
using System;




namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SCHDoc_ReadonlySupport : RT_ClientServerInterface.IReadonlySupportDocument
    {
        private string fDocumentPath;

        public SCHDoc_ReadonlySupport(string aDocumentPath)
        {
            fDocumentPath = aDocumentPath;
        }

        public bool GetReadOnly()
        {
            // A null or empty path is never read-only.
            if (string.IsNullOrEmpty(fDocumentPath))
                return false;

            Rt_Schematic.ISch_ServerInterface schServer = SCH.GlobalVars.SchServer;
            // A missing schematic server is treated as editing not allowed.
            return
                !(
                    (schServer != null) && schServer.GetState_SchPreferences().Get_AllowDeviceSheetEditing()
                ) &&
                    EDP.GlobalVars.EDPWorkspace.DM_IsReferencedAsDeviceSheet(fDocumentPath);
        }

        public void SetReadOnly(bool argValue)
        {
            throw new NotSupportedException("SetReadOnly is not supported for \"" + GetType().Name + "\"");
        }
    }
}
