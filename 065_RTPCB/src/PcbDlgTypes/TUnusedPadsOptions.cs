using System.Runtime.InteropServices;

namespace PcbDlgTypes
{
    /// <summary>
    /// The unused pads dialog's choices: which objects (vias, pads, only selected ones), the mode
    /// (0 remove, 1 restore, 2 remove and keep the start and end layers' pads) and whether the start
    /// and end pads are kept.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TUnusedPadsOptions
    {
        [MarshalAs(UnmanagedType.I1)] public bool ProcessVias;
        [MarshalAs(UnmanagedType.I1)] public bool ProcessPads;
        [MarshalAs(UnmanagedType.I1)] public bool OnlySelected;
        public int Mode;
        [MarshalAs(UnmanagedType.I1)] public bool PreserveStartEnd;
    }
}
