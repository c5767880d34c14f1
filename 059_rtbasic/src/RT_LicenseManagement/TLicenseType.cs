using System;
using System.Runtime.InteropServices;

namespace RT_LicenseManagement
{
    /// <summary>
    /// Kind of a license.
    /// </summary>
    public enum TLicenseType : byte
    {
        TLPerpetual,
        TLTermBased,
        TLTrial,
        TLFloatingViewer,
    }
}
