using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Action taken on a vault task.
    /// </summary>
    public enum TTaskActionType : byte
    {
        eTaskActionType_UnDefined,
        eTaskActionType_Request,
        eTaskActionType_Allow,
        eTaskActionType_Reject,
        eTaskActionType_Cancel,
        eTaskActionType_Await,
        eTaskActionType_Remind,
    }
}
