using System;
using System.Runtime.InteropServices;

namespace RT_LicenseManagement
{
    /// <summary>
    /// Element type of TLicenseOperations; no caller names a member.
    /// </summary>
    public enum TLicenseOperation : byte
    {
    }
}
