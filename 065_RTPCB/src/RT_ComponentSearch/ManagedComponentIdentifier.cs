using System.Runtime.InteropServices;

namespace RT_ComponentSearch
{
    /// <summary>
    /// A managed component named by its vault, item and revision GUIDs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ManagedComponentIdentifier
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string VaultGUID;
        [MarshalAs(UnmanagedType.BStr)]
        public string ItemGUID;
        [MarshalAs(UnmanagedType.BStr)]
        public string RevisionGUID;
        [MarshalAs(UnmanagedType.BStr)]
        public string FootprintName;
    }
}
