using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// How a condition of a vault search takes part in its boolean query: required, optional or excluded.
    /// </summary>
    public enum TEDM_SearchConditionOccur
    {
        EDMSC_OCCUR_MUST,
        EDMSC_OCCUR_SHOULD,
        EDMSC_OCCUR_MUST_NOT
    }
}
