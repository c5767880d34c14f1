using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// What a vault get request returns besides the objects themselves.
    /// </summary>
    public enum TEDMS_GetOption : byte
    {
        eGO_ContextItems,
        eGO_WorkflowUrl,
        eEDMGetOption_CurrentCfg,
    }
}
