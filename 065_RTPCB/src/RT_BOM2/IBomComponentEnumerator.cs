/*
 * Declares a COM enumerator over BOM components, with the same GetCurrent, MoveNext, Reset slot
 * order as the parameter enumerators. MoveNext's result crosses as one byte.
 */
using System.Runtime.InteropServices;

namespace RT_BOM2
{
    /// <summary>
    /// Walks BOM components.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomComponentEnumerator
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomComponent GetCurrent();
        [return: MarshalAs(UnmanagedType.I1)]
        bool MoveNext();
        void Reset();
    }
}
