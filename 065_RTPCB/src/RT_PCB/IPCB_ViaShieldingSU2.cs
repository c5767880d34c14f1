using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's via shielding smart union, second version: its options with pitch, fill and
    /// constraint area, and whether it shields a constraint area.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ViaShieldingSU2 : IPCB_ViaShieldingSU
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ViaShieldingOptions2 GetState_Options2();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsConstraintArea();
    }
}
