using System;
using System.Runtime.InteropServices;

namespace PCBInterfaces
{
/// <summary>
/// Native track save/load settings. Slot order follows the host, so keep the member order as is.
/// </summary>
[ComVisible(true),
 Guid("5BF79BF4-0748-4677-9337-A1A0437FBEC3"),
 InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown),
 ]
public interface IPCB_Track_SaveLoadParameters
{
// Private Functions
    int GetState_SubPolyIndex();
    /// <summary>
    /// A plain int crosses here with no validation on the managed side.
    /// </summary>
    void SetState_SubPolyIndex(
        int argValue);

    // IntBool - Private Function! [GetState_SubnetJumper]
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_SubnetJumper();
    /// <summary>
    /// One-byte boolean, matching the I1 on the getter above.
    /// </summary>
    void SetState_SubnetJumper(
        // IntBool - Private Function! [SetState_SubnetJumper]
        [MarshalAs(UnmanagedType.I1)] Boolean argValue);

} // Interface IPCB_Track_SaveLoadParameters
} // End of Namespace
