/*
 * Exposes the stitching union's options object, a one-byte constrain-area flag, and calls that
 * serialize the area shape to a string and deserialize it back.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's via stitching smart union: its options.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ViaStitchingSU : IPCB_SmartUnionObject, IPCB_Primitive
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ViaStitchingOptions GetState_Options();

        void DeserializeAreaShape(string argValue);

        void SetState_IsConstrainArea([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsConstrainArea();

        string SerializeAreaShape();
    }
}
