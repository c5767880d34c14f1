using System;
using System.Runtime.InteropServices;

using TypeWrapperInterfaces;
using BoardRegionObj_intf;

namespace BoardRegionImplementationEnumerator_intf
{

    // _._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._._  IBoardRegionImplementationEnumerator

    /// <summary>
    /// This interface provides methods for enumerating objects which implement IBoardRegion.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("F595755F-DEAA-4FD3-9FF5-F65EF23BA18F")]
    public interface IBoardRegionImplementationEnumerator : IEnumeratorWrapper<IBoardRegionImplementation>
    {
        /// <summary>
        /// Returns the current element in the enumeration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardRegionImplementation GetCurrent();

        /// <summary>
        /// Advances the enumerator to the next element of the collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MoveNext();
    }
}
