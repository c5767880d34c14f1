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
        // A browse that stays in the vault it started in (the explorer's folder move, 321).
        evdBIO_RestrictBrowseToCurrentVault,
        // The items browsed by their files' names (the modal explorer's default, 317).
        FileName,
    }
}
