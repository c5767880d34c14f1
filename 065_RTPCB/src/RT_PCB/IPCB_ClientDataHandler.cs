/*
 * Declares a COM contract that ties a native object to a native wrapper pointer and a managed
 * wrapper object, each with a get-or-create and set member, and a dispose call.
 */
using System;
using Basic;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0C775B59-D265-4177-973B-11AAB461EFA2")]

    public interface IPCB_ClientDataHandler
    {
        /// <summary>
        /// The wrapper is a raw pointer-sized value, not tracked by the garbage collector.
        /// </summary>
        nint GetOrCreateNativeWrapper();

        void SetNativeWrapper(nint argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// The one-byte flag chooses whether disposing also destroys the native wrapper.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    }
}
