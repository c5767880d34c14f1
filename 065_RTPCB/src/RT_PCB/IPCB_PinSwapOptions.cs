/*
 * Declares the COM contract for pin swap options: getting and setting the options object's
 * identifier, and moving its settings into and out of a text buffer in current, Version4 and
 * Version3 forms. Each import also takes a display unit; the exports take only the buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true), Guid("00C691DB-0EB1-48C9-B7F4-D561610022FB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PinSwapOptions : IPCB_AbstractOptions
    {
        // GetState_ properties
        TOptionsObjectId GetState_ObjectID();

        // SetState_ properties
        void SetState_ObjectID(TOptionsObjectId argOId);

        // IPCB_PinSwapOptions interface methods
        void Import_FromParameters(TUnit argDisplayUnit, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);
        /// <summary>
        /// Each StringBuilder is marshalled as a writable wide-character buffer. Any text the
        /// native side writes is bounded by the builder's capacity, so the caller must size it
        /// beforehand.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);
        void Import_FromParameters_Version4(TUnit argDisplayUnit, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);
        void Export_ToParameters_Version4([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);
        void Import_FromParameters_Version3(TUnit argDisplayUnit, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);
        void Export_ToParameters_Version3([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);

        IntPtr I_ObjectAddress();
    }
}
