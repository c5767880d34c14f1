using System.Runtime.InteropServices;

namespace RT_ComponentSearch
{
    /// <summary>
    /// A simulation model a model search chose. No file of the tree reads a field of it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TModelInfo
    {
    }
}
