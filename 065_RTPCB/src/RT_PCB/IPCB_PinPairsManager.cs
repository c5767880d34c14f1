using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The board's pin pairs, from IPCB_Board.GetState_PinPairsManager. Pin pairs are read by
    /// index from 0 to GetState_PinPairsCount() - 1.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PinPairsManager
    {
        int GetState_PinPairsCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PinPair GetState_PinPairs(int argIndex);

        void Delete([MarshalAs(UnmanagedType.Interface)] IPCB_PinPair argPinPair);

        /// <summary>Makes a pin pair (X-signal) from its pins' unique IDs, separated by "|".</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PinPair CreateFromPinsUniqueIDs(string argPinsUniqueIDs);

        /// <summary>Makes a pin pair from its pins' "designator-component" descriptors, separated by "|".</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PinPair CreateFromPinsDescriptors(string argPinsDescriptors);
    }
}
