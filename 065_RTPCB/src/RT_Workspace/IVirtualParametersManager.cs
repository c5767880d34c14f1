/*
 * Declares a COM interface that adds, sets, clears and shows virtual parameters for components,
 * nets and pins. Each parameter is keyed by a physical-name BSTR and carries text plus an unsigned
 * 32-bit colour. The Set calls differ from the Add calls only by a trailing one-byte hidden flag.
 * ClearVirtualParameters takes no arguments.
 */
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7EB5DC5D-B10A-4293-ADAF-E2891E9C0737")]
    public interface IVirtualParametersManager
    {
        void AddComponentVirtualParameter([MarshalAs(UnmanagedType.BStr)] string argPhysicalName, [MarshalAs(UnmanagedType.BStr)] string argText, uint argColor);
        void AddNetVirtualParameter([MarshalAs(UnmanagedType.BStr)] string argPhysicalName, [MarshalAs(UnmanagedType.BStr)] string argText, uint argColor);
        void AddPinVirtualParameter([MarshalAs(UnmanagedType.BStr)] string argPhysicalName, [MarshalAs(UnmanagedType.BStr)] string argText, uint argColor);
        /// <summary>
        /// argIsHidden crosses as a single byte under I1, and it comes last, after the colour.
        /// </summary>
        void SetComponentVirtualParameter([MarshalAs(UnmanagedType.BStr)] string argPhysicalName, [MarshalAs(UnmanagedType.BStr)] string argText, uint argColor, [MarshalAs(UnmanagedType.I1)] bool argIsHidden);
        void SetNetVirtualParameter([MarshalAs(UnmanagedType.BStr)] string argPhysicalName, [MarshalAs(UnmanagedType.BStr)] string argText, uint argColor, [MarshalAs(UnmanagedType.I1)] bool argIsHidden);
        void SetPinVirtualParameter([MarshalAs(UnmanagedType.BStr)] string argPhysicalName, [MarshalAs(UnmanagedType.BStr)] string argText, uint argColor, [MarshalAs(UnmanagedType.I1)] bool argIsHidden);
        void ClearVirtualParameters();
        /// <summary>
        /// Unlike the Set calls, the boolean here comes first and the physical name second. A
        /// native caller passing them in Set order would misplace both values.
        /// </summary>
        void ShowComponentsVirtualParameters([MarshalAs(UnmanagedType.I1)] bool argShow, [MarshalAs(UnmanagedType.BStr)] string argPhysicalName);
        void ShowPinsVirtualParameters([MarshalAs(UnmanagedType.I1)] bool argShow, [MarshalAs(UnmanagedType.BStr)] string argPhysicalName);
        void ShowNetsVirtualParameters([MarshalAs(UnmanagedType.I1)] bool argShow, [MarshalAs(UnmanagedType.BStr)] string argPhysicalName);
    }
}
