/*
 * A one-method IUnknown-based COM interface that answers a yes/no question about a primitive, with
 * the answer returned as a one-byte bool.
 */
using System;
using System.Runtime.InteropServices;

namespace DatamodelCompatibility_intf
{
    [Guid("BAEEECC8-CE79-4ADC-9F9D-A549DC42B79A")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDataLib0Tools
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool InReuseBlockV1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    }
}
