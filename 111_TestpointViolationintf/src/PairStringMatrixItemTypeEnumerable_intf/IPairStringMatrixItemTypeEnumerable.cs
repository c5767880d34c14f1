/*
 * COM-visible, IUnknown-based interface for enumerating string/matrix-item-type pairs; the
 * GetEnumerator it declares hands back the companion enumerator interface rather than a managed
 * enumerator.
 */
using System.Runtime.InteropServices;
using System;
using System.Reflection.Metadata;
using System.Runtime.CompilerServices;


namespace PairStringMatrixItemTypeEnumerable_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("BDC11436-0EDE-4F95-B11F-D6FD5AF85840")]
    public interface IPairStringMatrixItemTypeEnumerable : TypeWrapperInterfaces.IEnumerableWrapper<System.Generics.Collections.TPair<System.String, RT_PCB.TMatrixItemType>>
    {
        
        /// <summary>
        /// Marshals the returned enumerator as a COM interface pointer, so unmanaged callers
        /// receive a usable vtable reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PairStringMatrixItemTypeEnumerator_intf.IPairStringMatrixItemTypeEnumerator GetEnumerator();
    }
}
