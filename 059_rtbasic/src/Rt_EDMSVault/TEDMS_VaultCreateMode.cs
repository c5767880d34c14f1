using System;
using System.Runtime.InteropServices;

namespace Rt_EDMSVault
{
    /// <summary>
    /// Element type of TEDMS_VaultCreateModeSet; no caller names a member.
    /// </summary>
    public enum TEDMS_VaultCreateMode : byte
    {
    }
}
