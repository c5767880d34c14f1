using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// State of a vault task; TTaskStateTypes holds a set of them.
    /// </summary>
    public enum TTaskStateType : byte
    {
        TTaskStateType_Incomplete,
        TTaskStateType_Complete,
    }
}
