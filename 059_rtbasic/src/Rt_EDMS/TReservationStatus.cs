using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Result of reserving a component definition (Rt_ComponentLibrary.IComponentDefinition
    /// GetReservationResult); no caller names a member.
    /// </summary>
    public enum TReservationStatus : byte
    {
    }
}
