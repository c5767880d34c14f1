using System.Runtime.InteropServices;

namespace RT_ComponentSearch
{
    /// <summary>
    /// A library (unmanaged) component named by its library, design item id and footprint.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LibraryComponentIdentifier
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string LibraryIdentifier;
        [MarshalAs(UnmanagedType.BStr)]
        public string DesignItemID;
        [MarshalAs(UnmanagedType.BStr)]
        public string FootprintName;
        // The chosen footprint's and symbol part's identity (read by the variant manager, 156).
        [MarshalAs(UnmanagedType.BStr)]
        public string FootprintGUID;
        public int SymbolPartIndex;
    }
}
