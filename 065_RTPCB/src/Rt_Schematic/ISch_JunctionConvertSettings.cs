using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// How the schematic server converts wire junctions: the miter size of converted wire ends, and
    /// whether it runs as a batch and shows its dialog.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_JunctionConvertSettings
    {
        int GetMiterSize();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetBatchMode();
        void SetBatchMode([MarshalAs(UnmanagedType.I1)] bool value);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetShowDialog();
        void SetShowDialog([MarshalAs(UnmanagedType.I1)] bool value);
    }
}
