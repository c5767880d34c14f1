using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Options of a vault browse; TBrowseItemsOptionSet holds a set of them.
    /// </summary>
    public enum TBrowseItemsOption : byte
    {
        bioThresholdTo16k,
    }
}
