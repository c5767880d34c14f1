/*
 * IUnknown-based COM enumerator over string/matrix-item-type pairs; callers advance with MoveNext,
 * then read GetCurrent, following the usual enumerator order.
 */
using System.Runtime.InteropServices;
using System;
using System.Reflection.Metadata;
using System.Runtime.CompilerServices;



namespace PairStringMatrixItemTypeEnumerator_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("CD7257CE-44DA-4D8E-AFDC-D484F35258AE")]
    public interface IPairStringMatrixItemTypeEnumerator : TypeWrapperInterfaces.IEnumeratorWrapper<ClearanceMatrixInfrastructure_intf.PairStringMatrixItemType>
    {
        
        /// <summary>
        /// Declaration order fixes this interface's vtable slots after IUnknown.
        /// </summary>
        ClearanceMatrixInfrastructure_intf.PairStringMatrixItemType GetCurrent();
        /// <summary>
        /// Returns a one-byte bool instead of the default four-byte Win32 BOOL marshaling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MoveNext();
    }
}
