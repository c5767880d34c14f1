/*
 * Declares a COM enumerator over a parameter list, yielding IBomParameterListEnumerableItem
 * entries in the shared GetCurrent, MoveNext, Reset slot order.
 */
using System.Runtime.InteropServices;

namespace RT_BOM2
{
    /// <summary>
    /// Walks a parameter list.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomParameterListEnumerator
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomParameterListEnumerableItem GetCurrent();
        [return: MarshalAs(UnmanagedType.I1)]
        bool MoveNext();
        void Reset();
    }
}
