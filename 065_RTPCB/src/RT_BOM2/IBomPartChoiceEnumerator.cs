/*
 * Declares a COM enumerator over IBomPartChoice items, with the same slot order as the other BOM
 * enumerators.
 */
using System.Runtime.InteropServices;

namespace RT_BOM2
{
    /// <summary>
    /// Walks part choices.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomPartChoiceEnumerator
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomPartChoice GetCurrent();
        [return: MarshalAs(UnmanagedType.I1)]
        bool MoveNext();
        void Reset();
    }
}
