/*
 * Declares the COM contract for a host map from BStr keys to one-byte bool values. It offers keyed
 * lookup, insert, update and removal, key listing and count, and Clear and TrimExcess calls.
 */
using System.Runtime.InteropServices;

namespace LayerObj_intf
{
    /// <summary>
    /// The host's substacks of a drill layer pair.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrillLayerPairSubstacksImplementation : BaseImplementation_intf.IBaseImplementation
    {
        void Clear();
        void TrimExcess();
        void InitAfterCreation([MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.LayerObj.IPCBDM_DrillLayerPairSubstacks argDMSubstacks);
        /// <summary>
        /// GetItem and TryGetValue both read by key, but only TryGetValue reports presence
        /// separately through its out flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetItem([MarshalAs(UnmanagedType.BStr)] string argKey);
        void SetItem([MarshalAs(UnmanagedType.BStr)] string argKey, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)] StdTypesArray_intf.IDynWideStringArray GetKeys();
        int Count();
        [return: MarshalAs(UnmanagedType.I1)] bool ContainsKey([MarshalAs(UnmanagedType.BStr)] string argKey);
        [return: MarshalAs(UnmanagedType.I1)] bool TryGetValue([MarshalAs(UnmanagedType.BStr)] string argKey, [MarshalAs(UnmanagedType.I1)] out bool argValue);
        /// <summary>
        /// Add and AddOrSetValue share one signature and differ only by name and slot.
        /// </summary>
        void Add([MarshalAs(UnmanagedType.BStr)] string argKey, [MarshalAs(UnmanagedType.I1)] bool argValue);
        void AddOrSetValue([MarshalAs(UnmanagedType.BStr)] string argKey, [MarshalAs(UnmanagedType.I1)] bool argValue);
        void Remove([MarshalAs(UnmanagedType.BStr)] string argKey);
    }
}
