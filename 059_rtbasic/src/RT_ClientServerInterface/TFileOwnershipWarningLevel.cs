using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// How a file-ownership conflict is reported: not at all, in the Messages panel, or in a dialog box.
    /// </summary>
    public enum TFileOwnershipWarningLevel : byte
    {
        eFileOwnershipWarningLevel_None,
        eFileOwnershipWarningLevel_Message,
        eFileOwnershipWarningLevel_Dialog,
        // The same levels under the names DXP's Utils uses.
        eFileOwnershipWarnMessage = eFileOwnershipWarningLevel_Message,
        eFileOwnershipWarnDialog = eFileOwnershipWarningLevel_Dialog,
        None = eFileOwnershipWarningLevel_None,
    }
}
