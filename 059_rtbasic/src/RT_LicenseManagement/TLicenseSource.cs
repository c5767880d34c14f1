using System;
using System.Runtime.InteropServices;

namespace RT_LicenseManagement
{
    /// <summary>
    /// Where a license comes from.
    /// </summary>
    public enum TLicenseSource : byte
    {
        SOURCE_LOCALMACHINE,
        SOURCE_ENTERPRISE,
        SOURCE_CLOUD,
        SOURCE_ACTIVATION_CODE,
    }
}
