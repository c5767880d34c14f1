using System;
using System.Runtime.InteropServices;

namespace RT_LicenseManagement
{
    /// <summary>
    /// Element type of TLicenseOperations; no caller names a member.
    /// </summary>
    public enum TLicenseOperation : byte
    {
        // The operations the licence frame's repository asks about (part 106); their numbering is
        // the store service's eligibility codes as read, a guess (README, part 106).
        Renew,
        AddSeat,
        TradeIn,
    }
}
