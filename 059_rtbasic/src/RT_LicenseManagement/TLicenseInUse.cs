using System;
using System.Runtime.InteropServices;

namespace RT_LicenseManagement
{
    /// <summary>
    /// Whether a license is in use; returned by ILicenseManager.GetInUse. No caller names a member.
    /// </summary>
    public enum TLicenseInUse : byte
    {
    }
}
