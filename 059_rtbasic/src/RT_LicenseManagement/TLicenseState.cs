using System;
using System.Runtime.InteropServices;

namespace RT_LicenseManagement
{
    /// <summary>
    /// State of a license offer.
    /// </summary>
    public enum TLicenseState : byte
    {
        STATE_LATER,
        lsHidden,
    }
}
