/*
 * Declares a COM interface with a settable field set and pair index, two ways to feed in
 * primitives (a primitive list or a single primitive), and indexed IHoleSizeInfo results.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;

namespace PCBInterfaces
{
    [Guid("FAA10450-8DAE-4647-BA61-C7290A497A1F")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_HoleSizeClassifier
    {
        IntPtr I_ObjectAddress();
        Int32 GetState_UseFieldsCount();
        TClassificationFieldSet GetState_UseFields();
        void SetState_UseFields([In] TClassificationFieldSet argValue);
        Int32 HoleSizeInfoCount();
        /// <summary>
        /// argIndex has no declared range, and HoleSizeInfoCount is the count a caller can index
        /// against.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IHoleSizeInfo GetState_HoleSizeInfo([In] Int32 argIndex);
        Int32 GetState_PairIndex();
        void SetState_PairIndex([In] Int32 argValue);
        void Classify([In][MarshalAs(UnmanagedType.Interface)] IPCB_PrimitiveList argPrimitives);
        [return: MarshalAs(UnmanagedType.Interface)] IHoleSizeInfo CreateHoleSizeInfo();
        void AddPrimitiveWithHole([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
    }
}
