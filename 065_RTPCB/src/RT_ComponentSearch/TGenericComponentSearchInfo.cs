using System.Runtime.InteropServices;

namespace RT_ComponentSearch
{
    /// <summary>
    /// What a generic component search starts from: a keyword, the component type and the filters already applied.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TGenericComponentSearchInfo
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string Keyword;
        [MarshalAs(UnmanagedType.BStr)]
        public string ComponentType;
        [MarshalAs(UnmanagedType.BStr)]
        public string AppliedFilters;
    }
}
