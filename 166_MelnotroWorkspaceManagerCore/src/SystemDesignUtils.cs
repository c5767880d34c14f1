/*
 * Answers external-net questions for pins. Pins on electronics system design documents are judged
 * by their ExternalNetName parameter, and all other pins by their nets.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Core
{
    public static class SystemDesignUtils
    {
        public static bool IsPinInExternalNet(INetItem aPin)
        {
            if (aPin.DM_OwnerDocument().DM_ObjectKind() == TWorkspaceObjectId.eIdDocumentElectronicsSystemDesign)
            {
                return !string.IsNullOrEmpty(aPin.DM_GetStringParameterValue("ExternalNetName"));
            }

            // Otherwise a pin is external when its physical net has another pin, or when it is the
            // only pin but the net has another item. No physical net gives false.
            INet net = aPin.DM_OwnerNetPhysical();
            int PinCount = net != null ? net.DM_PinCount() : 0;
            return net != null && (PinCount > 1 || (PinCount == 1 && net.DM_AllNetItemCount() >= PinCount + 1));
        }

        public static string GetSdPinExternalNetName(INetItem aPin)
        {
            if (aPin.DM_OwnerDocument().DM_ObjectKind() == TWorkspaceObjectId.eIdDocumentElectronicsSystemDesign)
            {
                return aPin.DM_GetStringParameterValue("ExternalNetName");
            }

            return aPin.DM_FlattenedNetName();
        }
    }
}
