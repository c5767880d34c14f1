using System.Runtime.InteropServices;

namespace RT_ComponentSearch
{
    /// <summary>
    /// A simulation model a model search chose: its library and its component (the simulation
    /// model editor, 311, reads both).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TModelInfo
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string LibraryPath;
        [MarshalAs(UnmanagedType.BStr)]
        public string DesignItemID;
    }
}
