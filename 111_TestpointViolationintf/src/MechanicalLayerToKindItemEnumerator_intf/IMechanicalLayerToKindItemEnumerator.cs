/*
 * Declares a COM-visible, IUnknown-based enumerator interface that lets unmanaged callers step
 * through TMechanicalLayerToKindItem values.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using RT_PCB;
using TypeWrapperInterfaces;

namespace MechanicalLayerToKindItemEnumerator_intf
{
    [ComVisible(true), Guid("9493097F-C872-44CE-B520-2D0BC14C1F30")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMechanicalLayerToKindItemEnumerator : IEnumeratorWrapper<TMechanicalLayerToKindItem>
    {
        TMechanicalLayerToKindItem GetCurrent();
        /// <summary>
        /// Marshals the result as a one-byte boolean instead of the default four-byte Win32 BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MoveNext();
    }
}
