/*
 * Declares a COM-visible interface that extends IXLibObject with read-only getters. They return
 * strings as BSTRs, a double, a read-only list and an entity reference. Because the interface is
 * IUnknown-based, native callers bind to the getters by slot position, so their declaration order
 * is part of the contract.
 */
using System;
using System.Runtime.InteropServices;
using RT_XLibrariesInterfaces;

namespace RT_XLibrariesInterfaces
{
   [ComVisible(true), Guid("E61FD3FE-6A38-49A6-B61F-F871930A45F1"),InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IXLibValue : IXLibObject
   {
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_TypeName();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_SerMethod();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_StrVal();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Dimension();
        /// <summary>
        /// R8 marshals the dimension's standard value as an eight-byte IEEE double.
        /// </summary>
        [return: MarshalAs(UnmanagedType.R8)]
        Double GetState_DimStdValue();
        [return: MarshalAs(UnmanagedType.Interface)]
        IXLibReadOnlyList GetState_List();
        [return: MarshalAs(UnmanagedType.Interface)]
        IXLibEntityReference GetState_EntityReference();

   }
}
