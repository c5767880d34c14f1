using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Where a managed project comes from.
    /// </summary>
    public enum TManagedProjectSource : byte
    {
        EDMS_MPS_LOCAL,
        EDMS_MPS_EDMS_SHARE,
    }
}
