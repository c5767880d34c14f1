using System.Runtime.InteropServices;

namespace RT_ComponentSearch
{
    /// <summary>
    /// A model a model search chose, named by its revision GUID.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ModelIdentifier
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string RevisionGUID;
        // The simulation model editor (311) reads the chosen model's vault and item too.
        [MarshalAs(UnmanagedType.BStr)]
        public string VaultGUID;
        [MarshalAs(UnmanagedType.BStr)]
        public string ItemGUID;
    }
}
