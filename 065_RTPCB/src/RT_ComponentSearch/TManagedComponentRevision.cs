using System.Runtime.InteropServices;
using Rt_EDMS;

namespace RT_ComponentSearch
{
    /// <summary>
    /// A managed component a search chose: its vault, the chosen item revision and footprint.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TManagedComponentRevision
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string VaultGUID;
        [MarshalAs(UnmanagedType.Interface)]
        public IULB_ItemRevision ItemRevision;
        [MarshalAs(UnmanagedType.BStr)]
        public string FootprintName;
        [MarshalAs(UnmanagedType.BStr)]
        public string VaultHRID;
        // The chosen footprint's and symbol part's identity (read by the variant manager, 156).
        [MarshalAs(UnmanagedType.BStr)]
        public string FootprintGUID;
        public int SymbolPartIndex;
    }
}
