using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Element type of TTaskUserActionTypes; no caller names a member.
    /// </summary>
    public enum TTaskUserActionType : byte
    {
    }
}
