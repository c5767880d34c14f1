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
    }
}
