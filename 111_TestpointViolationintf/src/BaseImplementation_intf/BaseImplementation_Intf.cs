/*
 * Declares three COM-visible interfaces built on IUnknown rather than IDispatch. The first is a
 * base contract whose methods get, create or set a pointer-sized native wrapper and an
 * object-typed managed wrapper, and dispose of them. The other two are an enumerable and an
 * enumerator over that base type: GetEnumerator hands out the enumerator, which supplies items
 * through GetCurrent and MoveNext. Each Guid is the interface ID that native callers bind to.
 * Method declaration order fixes the vtable slots, so reordering breaks existing native callers.
 */
using Melnotro.Component.Api.WebSharing;
using Melnotro.Pcb.DataModel.Net.Common.Helpers;
using PCBDataModel.Interfaces.ClientMapper;
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Text.Json.Serialization;
using Melnotro.Edp.Classes;
using BaseImplementation_intf;
using BaseImplementationEnumerator_intf;
using BaseImplementationEnumerable_intf;
using IEnumerator = System.Collections.IEnumerator;

namespace BaseImplementation_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("20884C23-BE53-4C72-9E7E-83EFFC6D32C0")]
    public interface IBaseImplementation
    {
        /// <summary>
        /// The native wrapper crosses as a pointer-sized integer, not an interface, so the
        /// marshaller does no AddRef or Release on it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.SysInt)]
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper([In, MarshalAs(UnmanagedType.SysInt)] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The flag crosses as a single byte (I1) instead of the default four-byte BOOL, so the
        /// native side must read exactly one byte.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    }
}

namespace BaseImplementationEnumerator_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("5ECEDB7C-8DCA-4E58-BA0C-AF68BBA9BE99")]
    public interface IBaseImplementationEnumerator : TypeWrapperInterfaces.IEnumeratorWrapper<BaseImplementation_intf.IBaseImplementation>
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        BaseImplementation_intf.IBaseImplementation GetCurrent();
        [return: MarshalAs(UnmanagedType.I1)]
        bool MoveNext();
    }
}

namespace BaseImplementationEnumerable_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("30C0E404-130D-4F1E-94C1-5E831E5FEC48")]
    public interface IBaseImplementationEnumerable : TypeWrapperInterfaces.IEnumerableWrapper<BaseImplementation_intf.IBaseImplementation>
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        BaseImplementationEnumerator_intf.IBaseImplementationEnumerator GetEnumerator();
    }
}
