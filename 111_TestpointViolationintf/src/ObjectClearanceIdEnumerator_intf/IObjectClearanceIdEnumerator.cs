/*
 * Declares an IUnknown-based COM interface over TObjectClearanceId values, adding GetCurrent and
 * MoveNext, whose Boolean result crosses the interop boundary as a single byte.
 */
#region ***Namespaces***
using System;
using System.Runtime.InteropServices;

using TypeWrapperInterfaces;
using RT_PCB;
using StdTypesEnumerator_intf;
#endregion //***Namespaces***

namespace ObjectClearanceIdEnumerator_intf
{
    [Guid("A28BA566-ECE3-4AD3-B183-3DADD8C0D223")]
    [ComVisible(true)]
    [InterfaceType( ComInterfaceType.InterfaceIsIUnknown)]
    public interface IObjectClearanceIdEnumerator : IEnumeratorWrapper<TObjectClearanceId>
    {
        TObjectClearanceId GetCurrent();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean MoveNext();
    };
}
