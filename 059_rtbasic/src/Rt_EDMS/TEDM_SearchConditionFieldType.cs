using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The kind of field a range condition of a vault search compares.
    /// </summary>
    public enum TEDM_SearchConditionFieldType
    {
        EDMSC_SC_FIELD_TYPE_NUMERIC
    }
}
