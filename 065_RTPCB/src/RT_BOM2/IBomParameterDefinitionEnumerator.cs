/*
 * Declares a COM enumerator over parameter definitions, handed out by
 * IBomParameterDefinitionList.GetEnumerator. MoveNext's result crosses as a single byte.
 */
using System.Runtime.InteropServices;

namespace RT_BOM2
{
    /// <summary>
    /// Walks parameter definitions.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomParameterDefinitionEnumerator
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomParameterDefinition GetCurrent();
        [return: MarshalAs(UnmanagedType.I1)]
        bool MoveNext();
        void Reset();
    }
}
